/// <summary>
/// Events of RedPackManager.OnEvent (sky-drop red packs).
/// </summary>
public enum RED_PACK
{
    NONE,
    /// <summary>The list of red packs changed.</summary>
    REFRESH_VIEW,
    /// <summary>A red pack was opened; the argument is the reward list, or null when empty.</summary>
    OPEN_RED_PACK,
}
