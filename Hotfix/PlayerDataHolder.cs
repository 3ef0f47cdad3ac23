using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The signed-in account and its players: which player is the main one and which one the screens
/// show, the server the game runs on and where the main player stands. Each player of the account
/// (the main one and those the client controls beside it) keeps its data, items, pets, skills and
/// settings under its uid, filled by the managers' message handlers; RefreshData tells the screens.
/// </summary>
public static partial class PlayerDataHolder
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
    /// <summary>The server the game runs on (LoginManager sets it on entering).</summary>
    public static GameServerInfo currentServerInfo;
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
    /// <summary>Set once the player asked not to be reminded before a pet reset.</summary>
    public static bool ResetPetTipFlag;
    /// <summary>Set once the player asked not to be reminded before a pet star upgrade.</summary>
    public static bool PetUpStarFlg;
    /// <summary>True until the first effect settings of the session came in.</summary>
    public static bool firstFsFlag = true;
    /// <summary>Set while the main player leads or follows a party.</summary>
    public static bool partyModeFlag;
    /// <summary>Above 0 while a trade is open; the player does not walk then.</summary>
    public static int tradeStatus;
    /// <summary>Largest hp/mp pool the player may hold.</summary>
    public static int HpMpPoolMax;

    /// <summary>The party slots of the main player, the leader at 0; empty slots are null.</summary>
    public static Proto_TeamInfo[] teamData = new Proto_TeamInfo[CharacterDefine.MAX_PARTY_MEMBER];
    /// <summary>Titles each player holds, by uid.</summary>
    public static Dictionary<string, List<int>> Titles = new Dictionary<string, List<int>>();

    /// <summary>Runs once when the server confirms a machine check (set by the screen that asked).</summary>
    public static Action OnMachineVerifyCallback;
    /// <summary>Runs when a server is picked from the list (set by the screen that asked).</summary>
    public static Action OnSelectServer;

    public static Action<string> OnPlayerDataChanged;
    public static Action<string> OnItemDataChanged;
    public static Action<string> OnPetDataChanged;
    public static Action<string> OnPetSkillChanged;
    public static Action<string> OnGoldChanged;
    public static Action<string> OnFsChanged;
    public static Action OnPartyInfoChanged;

    /// <summary>useFlag values of an item slot.</summary>
    public static class UseFlag
    {
        public const int None = 0;
    }

    static readonly Dictionary<string, Proto_PlayerFlg> s_Configs = new Dictionary<string, Proto_PlayerFlg>();
    static Action<Proto_PlayerInfo> s_QueryCallback;

    public static Proto_PlayerFlg Config => GetConfigFromUid(MainPlayerUid);

    public static Proto_PlayerFlg GetConfigFromUid(string uid)
    {
        if (!s_Configs.TryGetValue(uid, out var config))
        {
            config = new Proto_PlayerFlg { KUid = uid };
            s_Configs[uid] = config;
        }
        return config;
    }

    public static void SetTeamData(int index, Proto_TeamInfo info)
    {
        teamData[index] = info;
    }

    /// <summary>Tells the screens that listen which part of the player's data changed.</summary>
    public static void RefreshData(DataRefreshType type, string uid)
    {
        if ((type & (DataRefreshType.PlayerData | DataRefreshType.MagicData)) != 0)
            OnPlayerDataChanged?.Invoke(uid);
        if ((type & DataRefreshType.ItemData) != 0)
            OnItemDataChanged?.Invoke(uid);
        if ((type & DataRefreshType.PetData) != 0)
            OnPetDataChanged?.Invoke(uid);
        if ((type & DataRefreshType.PetSkill) != 0)
            OnPetSkillChanged?.Invoke(uid);
        if ((type & DataRefreshType.Currency) != 0)
            OnGoldChanged?.Invoke(uid);
        if ((type & DataRefreshType.FS) != 0)
            OnFsChanged?.Invoke(uid);
        if ((type & DataRefreshType.PartyInfo) != 0)
            OnPartyInfoChanged?.Invoke();
    }

    /// <summary>
    /// Asks the server for a character's public info, by cdkey or else by name; the answer goes
    /// to callback (QueryCharacterInfo).
    /// </summary>
    public static void initQueryCharacterInfo(string cdkey, string name, Action<Proto_PlayerInfo> callback)
    {
        s_QueryCallback = callback;
        var msg = new Proto_CS_QuerCharacter { Cdkey = cdkey ?? string.Empty, Name = name ?? string.Empty, KUid = MainPlayerUid ?? string.Empty };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, msg);
    }

    /// <summary>The server's answer to a character query: the screen that asked gets it once.</summary>
    public static void QueryCharacterInfo(Proto_PlayerInfo info)
    {
        var callback = s_QueryCallback;
        s_QueryCallback = null;
        callback?.Invoke(info);
    }
}
