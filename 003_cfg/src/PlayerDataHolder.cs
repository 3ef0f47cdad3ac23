/// <summary>
/// The data of the signed-in account and its roles. (Smallest form the login screens need; the
/// shared holder of the role data goes on from here.)
/// </summary>
public static class PlayerDataHolder
{
    /// <summary>Account (phone number) signed in with.</summary>
    public static string account;
    /// <summary>The role's cdkey and key, with which it enters the game server.</summary>
    public static string accountId;
    public static string accountPwd;
    public static string MainPlayerUid;
    public static string SelectPlayerUid;
}
