/// <summary>
/// Enumerations for the chat and social area: panel kinds, red-point kinds, chat event codes,
/// bottom panel tabs, friend list info kinds and family event kinds. Every enum here counts up from
/// 0 with no flags and no gaps. A member appended at the end keeps the existing numbers, while one
/// inserted in the middle shifts every value after it.
/// </summary>
public enum CHAT_PANEL_TYPE
{
    NORMAL = 0,
    FRIEND = 1,
    GMCHAT = 2,
    CHATMINI = 3,
}

public enum CHAT_REDPOINT_TYPE
{
    MAIL = 0,
    FRIEND = 1,
    CHAT_MAIN = 2,
}

public enum CHAT_TYPE_EVENT
{
    NEWMESSAGE = 0,
    BATTLEMORESTATUS = 1,
    HISTORY_RECORDED = 2,
    RUN = 3,
    FRIEND_MESSAGE = 4,
    SWITCH_CHANNEL = 5,
    NEW_FRIEND_MESSAGE = 6,
    REFRESH_FIREND_LIST = 7,
    JUMP_TO_FRIEND_MSG = 8,
    CHANNEL_FILTER_CHANGED = 9,
    MAIL_MESSAGE = 10,
    OPEN_MESSAGE = 11,
    CLOSE_MESSAGE = 12,
    MINI_MESSAGE_RESIZE_START = 13,
    MINI_MESSAGE_RESIZE_END = 14,
    CHARACTER_SPEAK = 15,
    MESSAGE_MIN_ADD = 16,
    ATTACH = 17,
    SPRINT_STATUS = 18,
    REFRESH_MAIL_ALL = 19,
    REFRESH_MAIL_DELONE = 20,
    REFRESH_MAIL_DELALL = 21,
    SHOW_BATTLEWATCH_EMOJ_UI = 22,
    SHOW_BATTLEBULLET = 23,
}

public enum EChatBottomPanelType
{
    PetShare = 0,
    ItemShare = 1,
    ChatHostory = 2,
    ChatFace = 3,
}

public enum FRIEND_INFO_TYPE
{
    FRIEND = 0,
    FRIEND_INDEX = 1,
    FRIEND_ADD = 2,
    FRIEND_ADD_INDEX = 3,
    FRIEND_BLACKLIST = 4,
    FRIEND_BLACKLIST_INDEX = 5,
}

public enum FamilyEventType
{
    Normal = 0,
    Trial = 1,
    RedPacket = 2,
    RedPacket_Get = 3,
    RedPacket_Over = 4,
    Brawl = 5,
    Brawl_Rank = 6,
    FamilyBattle = 7,
    FamilyBank = 8,
    FamilyBuildingUpgrade = 9,
    FamilyBoss = 10,
}
