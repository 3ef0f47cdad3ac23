// Stand-in for the platform SDK manager (channel SDK: sign-in, billing, channel ids). The SDK is not
// here; this only holds the channel values that the update flow reads.
public static class SDKManager
{
    /// <summary> The channel of this build (0: the plain PC channel). </summary>
    public static int CurChanelId = 0;

    /// <summary> The sub-channel read from partialconfig.bin at the first start. </summary>
    public static string SubChannelFlag = string.Empty;
}
