/*
 * Collects general game vocabulary: animation coordinate records, effect sorting and attachment
 * points, camera scale values, update and load states, and red-dot and system identifiers. It also
 * covers UI region masks, walking states and errors, event codes, and data structs for two
 * mini-games. Three interfaces set contracts for cached objects, for objects that describe
 * themselves with text and colour, and for entities that hold systems by type. Nothing here runs;
 * other code relies on the enum values and struct layouts.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf.Reflection;
using UnityEngine;

public enum CHRISTMAS_EVENT
{
    REFRESH_VIEW = 0,
}

public struct Coordinate
{
    public uint AmineNo;
    public int DataPosition;
    /// <summary>
    /// AnimeCount is a short, so it holds only -32768 to 32767, a narrower range than the int and
    /// uint fields beside it.
    /// </summary>
    public short AnimeCount;
}

public struct CoordinateInfo
{
    public uint BitmapNo;
    public short OffsetX;
    public short OffsetY;
}

public enum EArtEffectSortType
{
    Back = 0,
    Front = 1,
    ZDepth = 2,
}

public enum EAttachType
{
    Root = 0,
    CharacterRoot = 1,
    Middle = 2,
    Head = 3,
}

/// <summary>
/// These are stored numbers, not a ranking. Low holds the largest (150) and Hight the smallest
/// (125), so ordering by value runs opposite to the names.
/// </summary>
public enum ECameraPPU
{
    Low = 150,
    Middle = 137,
    Hight = 125,
}

public enum EInnerUpdateState
{
    WaitDownLoad = 0,
    /// <summary>
    /// None shares 0 with WaitDownLoad, so both name the same value, and ToString on 0 may print
    /// either name.
    /// </summary>
    None = WaitDownLoad,
    DownLoading = 1,
    /// <summary>
    /// Each pause state is its running state plus one, e.g. DownLoading 1 and PauseDownLoading 2,
    /// or Decompressing 3 and PauseDecompressing 4.
    /// </summary>
    PauseDownLoading = 2,
    Decompressing = 3,
    PauseDecompressing = 4,
    AssetVerifing = 5,
    PauseAssetVerifing = 6,
    Complete = 7,
    Exception = 8,
}

public enum ELoadState
{
    None = 0,
    Loading = 1,
    LoadFail = 2,
    LoadSuccess = 3,
}

public enum EMapDatType
{
    None = 0,
    AMAP_FLAG = 1,
    BMAP_FLAG = 2,
}

public enum EMapTileType
{
    MapTile = 0,
    Warp = 1,
    BuildObj = 2,
}

public enum ENRER_GAME_TYPE
{
    SWITCH_GAME = 0,
    FRONT = 1,
    BACK = 2,
}

/// <summary>
/// Values are six-digit codes. A top entry ends in 0000, a second level adds hundreds, and a group
/// adds one, e.g. Welfare 320000, Welfare_SignIn 320100, Welfare_SignIn_Group 320101. In several
/// cases the leading two digits match the like-named ESystemId, such as Friend 290000 and
/// Com_Friend 29.
/// </summary>
public enum ERedDot
{
    Stall_Main = 110000,
    Stall_Second = 110100,
    Role = 120000,
    Panter = 270000,
    /// <summary>
    /// Partner n is 270101 + n, so List_Partner3 is 270104 and List_Partner9 is 270110.
    /// </summary>
    List_Partner0 = 270101,
    List_Partner1 = 270102,
    List_Partner2 = 270103,
    List_Partner3 = 270104,
    List_Partner4 = 270105,
    List_Partner5 = 270106,
    List_Partner6 = 270107,
    List_Partner7 = 270108,
    List_Partner8 = 270109,
    List_Partner9 = 270110,
    AutoBattle = 230000,
    Friend = 290000,
    Friend_TempMessage = 290100,
    Friend_Channel_Group = 290101,
    Friend_Add = 290200,
    Friend_Add_Group = 290201,
    Mail = 300000,
    Mail_Group = 300100,
    Activity = 310000,
    Activity_Group = 310100,
    Family = 180000,
    Family_Group = 180100,
    Welfare = 320000,
    Welfare_SignIn = 320100,
    Welfare_SignIn_Group = 320101,
    Welfare_Level = 320200,
    Welfare_Level_Group = 320201,
    Welfare_DailyDeal = 320300,
    Welfare_DailyDeal_Group = 320301,
    Welfare_LaiJiKa = 320400,
    Welfare_LaiJiKa_Group = 320401,
    Welfare_Mobilization = 320500,
    Welfare_Mobilization_Group = 320501,
    Welfare_Rankings = 320600,
    Welfare_Rankings_Group = 320601,
    FirstRecharge = 320700,
    FirstRecharge_Group = 320701,
    Permanent = 330000,
    Permanent_Group = 330100,
    PrivilegeView = 320800,
    PrivilegeView_Group = 320801,
    RotaryTable = 320900,
    RotaryTable_Group = 320901,
    ShareFriend = 321000,
    ShareFriend_Group = 321001,
    Welfare_Continuous = 321100,
    Welfare_Continuous_Group = 321101,
    Welfare_Recharge = 321200,
    Welfare_Recharge_Group = 321201,
    Welfare_SevenDayLogin = 321300,
    Welfare_SevenDayLogin_Group = 321301,
    Welfare_EachdayLimitBuy = 321400,
    Welfare_EachdayLimitBuy_Group = 321401,
    Welfare_SacredDragon = 321500,
    Welfare_SacredDragon_Group = 321501,
    RedBag = 360000,
}

internal enum ERenderFeature
{
    SceneDepthFeature = 0,
    UIDepthFeature = 1,
}

public enum ESimpleAnimatorType
{
    CharacterAnimator = 0,
    EffectAnimator = 1,
}

public enum ESystemId
{
    None = 0,
    Com_StallPanel = 11,
    Com_Pet_Main = 12,
    Com_StoreMain = 14,
    Com_Equipment_Main = 15,
    Com_MainBackpack = 16,
    Com_TaskView = 17,
    Com_FamilyMain = 18,
    Com_Stall = 19,
    Com_TeamWindos = 20,
    Com_ChatMain = 22,
    Com_AutoBattle = 23,
    Com_PetBook = 25,
    Com_Replenish = 26,
    Com_PartnerView = 27,
    Com_RankingMain = 28,
    Com_Friend = 29,
    Com_Mail = 30,
    Com_Activity = 31,
    Com_Welfare = 32,
    Com_Permanent = 33,
    Com_SignInView = 34,
    Com_Laijika = 35,
    Com_RedBag = 36,
    Com_Trad = 38,
    Com_Recharge = 40,
}

public enum EUIQueueGroup
{
    None = 0,
    OpeningPop = 1,
}

public enum EUIRepelGroup
{
    Left_Up = 1,
    Middle_Up = 2,
    Right_Up = 4,
    Middle_Left = 8,
    Middle_Middle = 16,
    Middle_Right = 32,
    Left_Bottom = 64,
    Middle_Bottom = 128,
    Right_Bottom = 256,
    /// <summary>
    /// ALL is 511, which is 2^9 - 1, the sum of all nine single-bit regions above.
    /// </summary>
    ALL = 511,
}

public enum EWalkError
{
    None = 0,
    CannotFindPath = 1,
    HaveAtTarget = 2,
    TargetCannotReach = 3,
    Abort = 4,
    CustomCancel = 5,
    MapWrong = 6,
    StateWrong = 7,
    TransportAbort = 8,
    SaveAndStop = 9,
    Success = 10,
}

public enum EWalkRequestType
{
    SameMapMove = 0,
    DifferentMapMove = 1,
    ServerSyncMove = 2,
}

public enum EWalkState
{
    Enter = 0,
    BeginGeneralPath = 1,
    OnGeneralPath = 2,
    WaitTransport = 3,
    BeginFindPath = 4,
    OnPathFind = 5,
    Moving = 6,
    Exit = 7,
}

/// <summary>
/// As a struct holding a Dictionary reference, a copy shares the same shop dictionary with the
/// original. A default instance has shop set to null.
/// </summary>
public struct EasterEggStruct
{
    public int layer;
    public int endTime;
    public bool draw;
    public bool init;
    public int retLayer;
    public Dictionary<int, int> shop;
    public string KUid;
}

/// <summary>
/// As with EasterEggStruct, copies share the shop dictionary and the icons list, and both are null
/// by default.
/// </summary>
public struct FruityBoxStruct
{
    public int score;
    public int coin;
    public int winScore;
    public Dictionary<int, int> shop;
    public List<int> icons;
    public int endTime;
    public string KUid;
}

public enum EnumEventType
{
    PoolObjectOnSpawned = 0,
    FamilyBtnPress = 1,
    TeamBtnPress = 2,
    PetBtnPress = 3,
    ItemBtnPress = 4,
    ConvenientOptionsBtnPress = 5,
    MoreBtnPress = 6,
    SettingBtnPress = 7,
    EnterBattle = 8,
    BattleOver = 9,
    MonthCardOver = 10,
}

public enum FOV_NOMSGUPDATE
{
    /// <summary>
    /// The OriginalName attributes give each value's name as written in the protobuf schema, which
    /// Google.Protobuf reflection and JSON formatting read. The first value is 0, as proto3 enums
    /// require.
    /// </summary>
    [OriginalName("FOV_NOMSG_TEAMID")]
    FOV_NOMSG_TEAMID = 0,
    [OriginalName("FOV_NOMSG_OBJ")]
    FOV_NOMSG_OBJ = 1,
    [OriginalName("FOV_NOMSG_OBJPOS")]
    FOV_NOMSG_OBJPOS = 2,
    [OriginalName("FOV_NOMSG_PROFILE")]
    FOV_NOMSG_PROFILE = 3,
    [OriginalName("FOV_NOMSG_NAME")]
    FOV_NOMSG_NAME = 4,
}

public enum FloatingAnimationType
{
    Default = 0,
    Multiply = 1,
}

public enum FontStyleColor
{
    Blue = 0,
    Green = 1,
    Red = 2,
    Yellow = 3,
    Orange = 4,
    White = 5,
    Gray = 6,
}

public enum GAME_TYPE
{
    LOGIN = 0,
    GAME = 1,
}

public interface ICache
{
    void OnInCache();
    void OnOutCache();
    void OnDestroy();
}

public interface IDescriptor
{
    string GetDescription();
    Color GetDescriptionColor();
}

public interface IECSEntity
{
    /// <summary>
    /// The generic overloads accept only ECSSystem subtypes. AddSystem&lt;T&gt; also needs a public
    /// parameterless constructor through its new() constraint, and includeSubclass defaults to
    /// false.
    /// </summary>
    T AddSystem<T>() where T : ECSSystem, new();
    void AddSystem(ECSSystem sys);
    T GetSystem<T>(bool includeSubclass = false) where T : ECSSystem;
    ECSSystem GetSystem(Type type, bool includeSubclass = false);
    void RemoveSystem<T>() where T : ECSSystem;
    void RemoveSystem(Type type);
}

public enum LOGIN_TYPE_EVENT
{
    LOADING = 0,
    CLOSE_LOADING = 1,
    UPDATE_ACCOUNT = 2,
    CLEAN = 3,
    REFRESH_NOTICE = 4,
    REFRESH_HolidayNOTICE = 5,
    CLOSE_LOGIN = 6,
    CLOSE_PASSWORD = 7,
    SHOW_ROUTE = 8,
    UPDATE_ROUTE = 9,
    ROUTE_ENTER = 10,
    SELECT_SERVER_CLOSE = 11,
    LOGIN_PANEL = 12,
    SWITCH_SEVER = 13,
    LOGIN_MAIN = 14,
    LOGIN_REGISTER = 15,
    LOGIN_CHANGE_PASSWD = 16,
    CHANGE_HEAD = 17,
    SERVER_SELECT = 18,
}
