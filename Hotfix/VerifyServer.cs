/// <summary>
/// The account service that checks accounts and passwords (login, register, change password)
/// before a game server is chosen; DataCenterHotfix.verifyServer.
/// </summary>
public class VerifyServer
{
    public string host;
    public int port;
}
