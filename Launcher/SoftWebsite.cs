using System;
using System.Text;

/// <summary>
/// What a channel does when the client must be reinstalled.
/// </summary>
public enum ESoftWebsiteOption
{
    None,
    Open,
    DownLoad,
}

/// <summary>
/// One line of softwebsite.bin, a UTF-8 text file with one line per channel:
/// "channelId option url", e.g. "0 DownLoad http://127.0.0.1:8000/apks/cross-0-1.0.1.zip".
/// </summary>
public class SoftWebsite
{
    public ESoftWebsiteOption option;
    public string url;

    /// <summary> The line of the given channel, or null. </summary>
    public static SoftWebsite ReadData(byte[] bytes, object channelId)
    {
        var lines = Encoding.UTF8.GetString(bytes).Split('\n');
        foreach (var line in lines)
        {
            var parts = line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2 || parts[0] != channelId.ToString())
                continue;
            if (!Enum.TryParse(parts[1], true, out ESoftWebsiteOption option))
                continue;
            return new SoftWebsite { option = option, url = parts.Length > 2 ? parts[2] : string.Empty };
        }
        return null;
    }
}
