/*
 * Defines the character vocabulary: object and entity kinds, pet battle states, status and setting
 * bit flags, facing directions, render layers, data refresh masks, and fixed size limits for
 * characters, pets, items and skills. Only enums and constants appear, and nothing holds state.
 * Two of the flag sets reserve -1 as an all-bits value.
 */
using System;

public enum CHAROBJ_TYPE
{
    OBJTYPE_NOUSE = 0,
    OBJTYPE_CHARA = 1,
    OBJTYPE_ITEM = 2,
    OBJTYPE_GOLD = 3,
    OBJTYPE_WARP = 4,
    OBJTYPE_SHIP = 5,
    OBJTYPE_PIER = 6,
    OBJTYPE_NUM = 7,
}

public enum CHAR_PARTS_PRIO
{
    TYPE_CHAR = 0,
    TYPE_PARTS = 1,
}

public enum CHAR_PET_BATTLE
{
    REST = 0,
    STANDBY = 1,
    FIGHT = 2,
    FIELD = 3,
    /// <summary>
    /// REST through FIELD use 0 to 3, while WALK is 16, a separate bit clear of those four values.
    /// </summary>
    WALK = 16,
}

public enum CharacterCategory
{
    NPC = 0,
    Item = 1,
    Money = 2,
    UserNPC = 3,
    LookAt = 4,
    PartyOK = 5,
    All = 6,
}

public static class CharacterDefine
{
    public const int MAX_CHARACTER = 5;
    public const int CHARACTER_NAME_LENGTH = 16;
    public const int CHARACTER_FREE_NAME_LENGTH = 32;
    public const int MAX_PET = 5;
    public const int MAX_PARTY_MEMBER = 5;
    public const int MAX_LEVEL = 140;
    public const int PACK_ITEM_START_INDEX = 8;
    /// <summary>
    /// MAX_ITEM_COUNT minus PACK_ITEM_START_INDEX is 68 - 8 = 60, exactly three pages of
    /// BACKPACK_ITEM_NUM_PER_PAGE.
    /// </summary>
    public const int MAX_ITEM_COUNT = 68;
    public const int ITEM_PROPERTY_COUNT = 22;
    public const int EQUIPMENT_COUNT = 8;
    public const int PLAYER_SKILL_COUNT = 15;
    public const int PLAYER_SKILL_SLOT_COUNT = 15;
    /// <summary>
    /// The pet skill count (10) is smaller than the pet slot count (15). The player pair are both
    /// 15, but the two pet constants are not interchangeable.
    /// </summary>
    public const int PET_SKILL_COUNT = 10;
    public const int PET_SKILL_SLOT_COUNT = 15;
    public const int BACKPACK_ITEM_NUM_PER_PAGE = 20;
    public const int PET_STROE_NUM = 20;
    public const int PET_STROE_INITIAL_NUM = 5;
}

public enum CharacterEffectType
{
    Leader = 0,
    Battle = 1,
    Dual = 2,
    Injury = 3,
    Watch = 4,
    FamilyBadge = 5,
    NPCEvent = 6,
    TalkToNpc = 7,
    GuardEffect = 8,
    Mind = 9,
    CountTime = 10,
    ChangeBody = 11,
}

public enum CharacterEntityType
{
    None = 0,
    Player = 1,
    Enemy = 2,
    Pet = 3,
    Door = 4,
    Box = 5,
    Msg = 6,
    Warp = 7,
    Shop = 8,
    Healer = 9,
    Oldman = 10,
    RoomAdmin = 11,
    TownPeople = 12,
    Adm = 13,
    Temple = 14,
    StoryTeller = 15,
    OtherNpc = 16,
    Printpassman = 17,
    NpcEnemy = 18,
    Action = 19,
    Windowman = 20,
    WindowHealer = 21,
    Itemshop = 22,
    Stoneshop = 23,
    Warpman = 24,
    Event = 25,
    Mic = 26,
    Luckyman = 27,
    Bus = 28,
    Charm = 29,
    JobsMaster = 30,
    InjuryDoctor = 31,
    JudgeMan = 32,
    RepairMan = 33,
    StandEnemy = 34,
    BossBox = 35,
    Pilot = 36,
    MineMaster = 37,
    HouseMaster = 38,
    HouseWarp = 39,
    BillBoard = 40,
    TitleMan = 41,
    SpiritMan = 42,
    BrushMan = 43,
    TimeCard = 44,
    Disemployment = 45,
    EquipMan = 46,
    WindowHealer2 = 47,
    HouseWarp2 = 48,
    WatchEvent = 49,
    ItemCount = 50,
    Seplay = 51,
    Watchex = 52,
    ItemBox = 53,
    FoodBox = 54,
    Exchanger = 55,
    LuaNpc = 56,
    /// <summary>
    /// Values run from 0 to 56 without gaps, then jump to 997 through 999. Num is 1000 and is not
    /// the number of members.
    /// </summary>
    PlayerNpc = 997,
    PlayerPetNpc = 998,
    Vender = 999,
    Num = 1000,
}

[Flags]
public enum CharacterStatus
{
    CHR_STATUS_P = 1,
    CHR_STATUS_N = 2,
    CHR_STATUS_Q = 4,
    CHR_STATUS_S = 8,
    CHR_STATUS_D = 16,
    CHR_STATUS_C = 32,
    CHR_STATUS_W = 64,
    CHR_STATUS_H = 128,
    CHR_STATUS_LEADER = 256,
    CHR_STATUS_PARTY = 512,
    CHR_STATUS_BATTLE = 1024,
    CHR_STATUS_USE_MAGIC = 2048,
    CHR_STATUS_HELP = 4096,
    CHR_STATUS_FUKIDASHI = 8192,
    CHR_STATUS_WATCH = 16384,
    CHR_STATUS_TRADE = 32768,
    CHR_STATUS_ANGEL = 65536,
    /// <summary>
    /// Its prefix is CHAR_ rather than CHR_, so a search for CHR_STATUS_ misses this bit.
    /// </summary>
    CHAR_STATUS_TEMP_LEAVE = 131072,
}

public enum CharacterUse
{
    Free = 0,
    Stay = 1,
    View = 2,
}

/// <summary>
/// Members go clockwise one step at a time from LeftUp, so (dir + 4) % 8 gives the opposite facing.
/// For example, Up 1 becomes Down 5, and (Left 7 + 1) % 8 wraps to LeftUp 0.
/// </summary>
public enum Direction : byte
{
    LeftUp = 0,
    Up = 1,
    RightUp = 2,
    Right = 3,
    RightDown = 4,
    Down = 5,
    LeftDown = 6,
    Left = 7,
    /// <summary>The count of directions, for wrapping.</summary>
    max = 8,
}

internal enum ECharacterLayer
{
    Character = 0,
    Ride = 1,
    Accessory = 2,
    Halo = 3,
}

internal enum ECharacterLayerDirection
{
    /// <summary>
    /// No member is 0, so default(ECharacterLayerDirection) is neither Back nor Front. The values
    /// -1 and 1 can serve directly as a sign.
    /// </summary>
    Back = -1,
    Front = 1,
}

public enum EntityType
{
    Character = 0,
    Item = 1,
    Pet = 2,
    Vender = 3,
    Bus = 4,
}

public enum EPetSelectType
{
    NORMAL = 0,
    INDEX = 1,
}

[Flags]
public enum EShowTile
{
    NONE = 0,
    TITLE = 1,
    BOX = 2,
}

[Flags]
public enum DataRefreshType
{
    None = 0,
    PlayerData = 1,
    ItemData = 2,
    PetData = 4,
    MagicData = 8,
    PartyInfo = 16,
    Currency = 64,
    PetSkill = 128,
    FS = 256,
    /// <summary>
    /// All is -1, with every bit set, so it also covers bit 32, which no member uses.
    /// </summary>
    All = -1,
}

public enum FSFLAG
{
    PARTY = 1,
    DUEL = 2,
    FRIEND = 4,
    TRADEITEM = 8,
    GUILD = 16,
    SHIELDSTREET = 32,
    LOOKEDSTREET = 64,
    PLAYERFILTER = 128,
    MUSIC = 256,
    EFFECT = 512,
    HIGHRATE = 1024,
    BATTLELOCK = 2048,
    ONELOOK = 4096,
    Pet = 8192,
    BATTLE_CARD = 16384,
    /// <summary>
    /// FSFLAG is not marked [Flags], but its members are single bits, and All = -1 sets them all.
    /// </summary>
    All = -1,
}
