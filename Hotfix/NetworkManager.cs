/// <summary>
/// The game server connection under the name the battle and settings code use for it.
/// </summary>
public static class NetworkManager
{
    public static readonly NetClient Client = new NetClient();

    /// <summary>Whether messages can go to the server now.</summary>
    public static bool isAvaliable => Client.isConnected;
}

public class NetClient
{
    public bool isConnected => Manager<NetManager>.Instance.IsConnected;

    public void Close(CloseReason reason) => Manager<NetManager>.Instance.Drop(reason);
}

/// <summary>Why the client closed its connection.</summary>
public enum CloseReason
{
    Logout,
    RoundMonitor,
}
