using UnityEngine;

/// <summary>
/// The signed-in account and its players: which player is the main one and which one the screens
/// show, the server the game runs on and where the main player stands.
/// </summary>
public static class PlayerDataHolder
{
    /// <summary>Account (phone number) signed in with.</summary>
    public static string account;
    /// <summary>The role's cdkey and key, with which it enters the game server.</summary>
    public static string accountId;
    public static string accountPwd;

    /// <summary>The uid of the account's main player.</summary>
    public static string MainPlayerUid;
    /// <summary>The uid of the player the screens show (the main one or a team member).</summary>
    public static string SelectPlayerUid;

    public static int serverNumber;
    /// <summary>The main player's tile, as the client moves it.</summary>
    public static Vector2Int location;
    /// <summary>The main player's tile, as the server last placed it.</summary>
    public static Vector2Int serverLocation;

    /// <summary>Set while a friend request waits for the player's answer.</summary>
    public static bool haveNewFriend;

    public static bool CheckHaveNewFriend()
    {
        return haveNewFriend;
    }

    /// <summary>Set once the player asked not to be reminded before a blind box draw.</summary>
    public static bool BlindboxTipFlag;
}
