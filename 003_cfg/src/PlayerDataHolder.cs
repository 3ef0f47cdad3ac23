using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The signed-in account and its players: which player is the main one and which one the screens
/// show, the server the game runs on and where the main player stands. Each player of the account
/// (the main one and those the client controls beside it) keeps its data, items, pets, skills and
/// settings under its uid, filled by the managers' message handlers; RefreshData tells the screens.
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

    static readonly Dictionary<string, PlayerData> s_Players = new Dictionary<string, PlayerData>();
    static readonly Dictionary<string, ItemDataList> s_Items = new Dictionary<string, ItemDataList>();
    static readonly Dictionary<string, List<PetData>> s_Pets = new Dictionary<string, List<PetData>>();
    static readonly Dictionary<string, Dictionary<int, MagicData>> s_Magics = new Dictionary<string, Dictionary<int, MagicData>>();
    static readonly Dictionary<string, Proto_PlayerFlg> s_Configs = new Dictionary<string, Proto_PlayerFlg>();
    static Action<Proto_PlayerInfo> s_QueryCallback;

    /// <summary>The main player's data; null before a player entered.</summary>
    public static PlayerData playerData => string.IsNullOrEmpty(MainPlayerUid) ? null : GetPlayerFromUid(MainPlayerUid);
    public static List<PetData> petDatas => GetPetDatasFromUid(MainPlayerUid);
    public static Dictionary<int, MagicData> magicDatas => GetMagicDatasFromUid(MainPlayerUid);
    public static Proto_PlayerFlg Config => GetConfigFromUid(MainPlayerUid);

    /// <summary>The player of that uid, made empty the first time a message names it.</summary>
    public static PlayerData GetPlayerFromUid(string uid)
    {
        if (!s_Players.TryGetValue(uid, out var player))
        {
            player = new PlayerData { Uid = uid };
            s_Players[uid] = player;
        }
        return player;
    }

    public static Dictionary<string, PlayerData> GetAllPlayers()
    {
        return s_Players;
    }

    /// <summary>The player's item slots (0-7 worn, then the backpack); an empty slot has no data.</summary>
    public static ItemDataList GetItemDatasFromUid(string uid)
    {
        if (!s_Items.TryGetValue(uid, out var items))
        {
            items = new ItemDataList();
            for (int i = 0; i < CharacterDefine.MAX_ITEM_COUNT; i++)
                items.Add(new ItemData());
            s_Items[uid] = items;
        }
        return items;
    }

    /// <summary>The player's pet slots; an empty slot has useFlag 0.</summary>
    public static List<PetData> GetPetDatasFromUid(string uid)
    {
        if (!s_Pets.TryGetValue(uid, out var pets))
        {
            pets = new List<PetData>();
            for (int i = 0; i < CharacterDefine.MAX_PET; i++)
                pets.Add(new PetData { data = new Proto_PetInfo { Index = i } });
            s_Pets[uid] = pets;
        }
        return pets;
    }

    /// <summary>The player's skills by slot; an unused slot has useFlag 0.</summary>
    public static Dictionary<int, MagicData> GetMagicDatasFromUid(string uid)
    {
        if (!s_Magics.TryGetValue(uid, out var magics))
        {
            magics = new Dictionary<int, MagicData>();
            for (int i = 0; i < CharacterDefine.PLAYER_SKILL_COUNT; i++)
                magics[i] = new MagicData { index = i };
            s_Magics[uid] = magics;
        }
        return magics;
    }

    public static Proto_PlayerFlg GetConfigFromUid(string uid)
    {
        if (!s_Configs.TryGetValue(uid, out var config))
        {
            config = new Proto_PlayerFlg { KUid = uid };
            s_Configs[uid] = config;
        }
        return config;
    }

    /// <summary>How many of the item the player carries, piles counted.</summary>
    public static int GetItemCount(string uid, int itemId)
    {
        int count = 0;
        foreach (var item in GetItemDatasFromUid(uid))
        {
            if (item.useFlag != UseFlag.None && item.data.Id == itemId)
                count += item.data.Pile;
        }
        return count;
    }

    public static int HavePetCount(string uid)
    {
        int count = 0;
        foreach (var pet in GetPetDatasFromUid(uid))
        {
            if (pet.useFlag != 0)
                count++;
        }
        return count;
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

    /// <summary>The main player as a map character, for the entity that walks the map.</summary>
    public static CharacterData GetPlayerCharacterData()
    {
        PlayerData player = playerData;
        CharacterData data = CharacterData.invalid;
        data.useFlag = true;
        data.objindex = player.objindex;
        data.id = player.Uid;
        data.name = player.name;
        data.level = player.level;
        data.charEntityType = CharacterEntityType.Player;
        data.animationDataID = player.animationDataID;
        data.weaponsAnimid = player.weaponsAnimid;
        data.baseAnimid = player.baseAnimid;
        data.headId = player.headDress;
        data.x = location.x;
        data.y = location.y;
        data.direction = player.direction;
        data.titleName = player.titleName;
        data.job = player.JobName;
        data.rideSkinId = player.RideSkinId;
        data.roleHole = player.RoleHole;
        data.activeCamp = player.familyBattleCaseName;
        return data;
    }

    /// <summary>
    /// A character of the map that is one of the account's players takes the weapon and head
    /// looks the map sends, over the look kept for that player.
    /// </summary>
    public static void RefreshPlayerData(ref CharacterData data, uint weaponsAnimid, uint headId, string uid)
    {
        PlayerData player = GetPlayerFromUid(uid);
        player.weaponsAnimid = weaponsAnimid;
        player.headDress = headId;
        data.weaponsAnimid = weaponsAnimid;
        data.baseAnimid = player.baseAnimid;
        data.headId = headId;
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
