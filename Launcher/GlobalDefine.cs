using System.Text;

public static class GlobalDefine
{
    /// <summary>
    /// The window sizes offered in the settings, width and height.
    /// </summary>
    public static readonly int[][] PIXELS_PERFECT_RESOLUTIONS =
    {
        new[] { 1280, 720 },
        new[] { 1600, 900 },
        new[] { 1920, 1080 },
        new[] { 2560, 1440 },
    };

    /// <summary>
    /// The encoding of the strings in the game's binary data and messages.
    /// </summary>
    public static readonly Encoding defaultEncoding = new UTF8Encoding(false);

    /// <summary>
    /// The folder of the client's own data files (animation data and the like).
    /// </summary>
    public static string ClientResourcePath => FileUtil.AssetPath + "/clientres";

    /// <summary>
    /// Seconds before a shown hint hides itself.
    /// </summary>
    public const float HideTime = 3f;
}
