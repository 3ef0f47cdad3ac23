namespace Hotfix.Core
{
    /// <summary>
    /// The hot-update side's logger name; ConfigManager names it in a using alias and calls no
    /// member of it (logging goes through Log).
    /// </summary>
    public static class Logger
    {
    }
}
