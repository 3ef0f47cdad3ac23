using System.Collections.Generic;

/// <summary>
/// PlayerDataHolder's players: each player of the account keeps its data, item slots, pet slots
/// and skills under its uid, made the first time a message names it.
/// </summary>
public static partial class PlayerDataHolder
{
    static readonly Dictionary<string, PlayerData> s_Players = new Dictionary<string, PlayerData>();
    static readonly Dictionary<string, ItemDataList> s_Items = new Dictionary<string, ItemDataList>();
    static readonly Dictionary<string, List<PetData>> s_Pets = new Dictionary<string, List<PetData>>();
    static readonly Dictionary<string, Dictionary<int, MagicData>> s_Magics = new Dictionary<string, Dictionary<int, MagicData>>();

    /// <summary>The main player's data; null before a player entered.</summary>
    public static PlayerData playerData => string.IsNullOrEmpty(MainPlayerUid) ? null : GetPlayerFromUid(MainPlayerUid);
    public static List<PetData> petDatas => GetPetDatasFromUid(MainPlayerUid);
    public static Dictionary<int, MagicData> magicDatas => GetMagicDatasFromUid(MainPlayerUid);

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
}
