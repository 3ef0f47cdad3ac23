/// <summary>
/// Red dot constants that RedDotManager uses by name (using static RedDot).
/// </summary>
public static class RedDot
{
}
