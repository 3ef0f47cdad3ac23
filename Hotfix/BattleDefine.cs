/*
 * Declares the battle vocabulary. It holds event codes for battle, spectating and boss views, and
 * bit flags for field state, per-combatant status, per-hit results, battle setup and targeting. It
 * also holds plain enums for attributes, skills and turn progress, plus effect names and an enemy
 * level-range record. No methods are present. Members are matched by numeric value, so any code
 * that stores, sends or compares the raw numbers depends on each value staying as written.
 */
using System;

public enum BATTLE_TYPE_EVENT
{
    OPEN_BATTLEINFO = 0,
    PK = 1,
    WATCH = 2,
    RECONNECT = 3,
    FORCE_EXIT = 4,
    AUTO_SKILL_ONE = 5,
    AUTO_SKILL_TWO = 6,
    COUNTDOWN = 7,
    SWITCH_BATTLE = 8,
    ROUND = 9,
    SHOW_ROUND = 10,
    WATCH_UI = 11,
    BATTLE_RUN = 12,
    SHOW_PLAYER_UI = 13,
    SHOW_PET_UI = 14,
    SHOW_AUTO_UI = 15,
    AUTO_OPERATION = 16,
    AUTO_COUNTDOWN_UI = 17,
    ESCAPE_UI = 18,
    SHOW_SKILL_PLAYER = 19,
    SHOW_SKILL_PET = 20,
    SHOW_SKILL_ITEM = 21,
    ATTACK_OPERATION = 22,
    PLAYER_POS_OPERATION = 23,
    PLAYER_ATTACK_OPERATION = 24,
    PLAYER_ESCAPE_OPERATION = 25,
    PLAYER_GUARD_OPERATION = 26,
    PLAYER_TECH_OPERATION = 27,
    PLAYER_PET_BACK_OPERATION = 28,
    PLAYER_PET_OUT_OPERATION = 29,
    PLAYER_PET_TECH_OPERATION = 30,
    PLAYER_ITEM_OPERATION = 31,
    SETTING_AUTO_SWITCH = 32,
    SELECT_SKILL_CLOSE = 33,
    END_SELECT = 34,
    AUTO_CHANGE_ATTACK = 35,
    REPLAY_NEXT_ACTION = 36,
    ACTION_WITHOUT_SELECT = 37,
    ENTER_BATTEL = 38,
    OUT_BATTEL = 39,
    TIME_SCALE = 40,
    REPLAY_UI = 41,
    PLAYER_VARIANT_OPERATION = 42,
    AUTOFIGHT_SHOW_SKILL1 = 43,
    AUTOFIGHT_SHOW_SKILL2 = 44,
}

public enum BATTLE_WATCH_TYPE_EVENT
{
    WATCH_DATA = 0,
}

/// <summary>
/// NORMAL is 0, so it means no field bit is set. HasFlag(NORMAL) is true for every value. END is
/// the next free bit after the four elements and SILENCE.
/// </summary>
[Flags]
public enum BC_FIELD_FLAG
{
    NORMAL = 0,
    EARTH = 1,
    WATER = 2,
    FIRE = 4,
    WIND = 8,
    SILENCE = 16,
    END = 32,
}

[Flags]
public enum BC_FLAG : long
{
    APPEAR = 1L,
    DEATH = 2L,
    PLAYER = 4L,
    MON = 8L,
    ABNORMAL_POISON = 16L,
    ABNORMAL_SLEEP = 32L,
    ABNORMAL_STONE = 64L,
    ABNORMAL_INEBRIETY = 128L,
    ABNORMAL_CONFUSION = 256L,
    ABNORMAL_FORGET = 512L,
    _2ACT = 1024L,
    REVERSE_TYPE = 2048L,
    DAMAGE_UP = 4096L,
    MORPH = 8192L,
    DEF_UP = 16384L,
    DEF_DOWN = 32768L,
    ATK_UP = 65536L,
    ATK_DOWN = 131072L,
    AGL_UP = 262144L,
    AGL_DOWN = 524288L,
    RCV_UP = 1048576L,
    ATTACK_REBOUND = 2097152L,
    MAGIC_REBOUND = 4194304L,
    ATTACK_ABSORB = 8388608L,
    ATTR_EARTH = 16777216L,
    ATTR_WATER = 33554432L,
    ATTR_FIRE = 67108864L,
    ATTR_WIND = 134217728L,
    REBIRTH = 268435456L,
    MAGIC_ABSORB = 536870912L,
    ATTACK_INVALID = 1073741824L,
    /// <summary>
    /// This value equals int.MinValue widened to long, so it sets bit 31 and every bit above it.
    /// Any combination that includes it is negative.
    /// </summary>
    MAGIC_INVALID = -2147483648L,
}

[Flags]
public enum BM_FLAG
{
    NORMAL = 1,
    CRITICAL = 2,
    GUARD = 4,
    AVOIDANCE = 8,
    COUNTER = 16,
    DEATH = 32,
    AKO1 = 64,
    STONE = 128,
    MIKAWASHI = 256,
    BODYGUARD = 512,
    SPECIAL_GUARD = 1024,
    MAGIC_GUARD = 2048,
    CROSS_COUNTER = 4096,
    REFLECTION_PHYSICS = 8192,
    ABSORB_PHYSICS = 16384,
    INEFFECTIVE_PHYSICS = 32768,
    REFLECTION_MAGIC = 65536,
    ABSORB_MAGIC = 131072,
    INEFFECTIVE_MAGIC = 262144,
    SUCCESS = 524288,
    WAKE_UP = 1048576,
    INJURY = 2097152,
    WEAPON_DAMAGE = 4194304,
    WEAPON_BROKEN = 8388608,
    EQUIP_DAMAGE = 16777216,
    EQUIP_BROKEN = 33554432,
    EQUIP_HURT = 67108864,
    PET_EXDAGAGE = 134217728,
    REBIRTH_GUARD = 268435456,
    BARRIER = 536870912,
    DAMAGE_UP = 1073741824,
    /// <summary>
    /// In this int flag set, DAMAGE_DOWN is the sign bit, so any combination containing it is
    /// negative and must be tested with a mask rather than a greater-than check.
    /// </summary>
    DAMAGE_DOWN = -2147483648,
}

public enum BOSS_EVENT
{
    REFRESH_VIEW = 0,
}

[Flags]
public enum BP_FLAG
{
    NONE = 0,
    PLAYER_SURPRISAL = 1,
    ENEMY_SURPRISAL = 2,
    PLAYER_MENU_NON = 4,
    PET_MENU_NON = 8,
    PLAYER_MENU2_NON = 16,
    PET = 32,
    JOIN = 64,
    WEAPON_DIRECT = 128,
    WEAPON_BOW = 256,
    WEAPON_BOOMERANG = 512,
    WEAPON_KNIFE = 1024,
}

public enum B_DANCE
{
    POISON = 0,
    SLEEP = 1,
    STONE = 2,
    INEBRIETY = 3,
    CONFUSION = 4,
    FORGET = 5,
    POWER = 6,
    POSITION = 7,
    PET_RETURN = 8,
    DEATH = 9,
    STATUS_RECOVER = 10,
    REVIVE = 11,
    BOMB = 12,
    SACRIFICE = 13,
    NONE = 14,
}

[Flags]
public enum B_TARGET
{
    WHO = 1,
    IN_DEAD = 2,
    IN_PET = 4,
    IN_ME = 8,
    IN_FRIEND = 16,
    IN_ENEMY = 32,
    SORO = 64,
    CIRCUMFERENCE = 128,
    SIDE = 256,
    ALL = 512,
    CHECK_WEAPON = 1024,
}

public enum BattleActivityType
{
    None = 0,
    PVPSky = 1,
}

/// <summary>
/// Not marked [Flags], yet each value is a single bit. None is 1 rather than 0, so it takes a bit
/// of its own, and the default value 0 matches no member.
/// </summary>
public enum BeUsedSkillFlg
{
    None = 1,
    Recover = 2,
    AddHp = 4,
    Clean = 8,
    Relive = 16,
    Guard = 32,
}

public enum BpAttrInfoType
{
    HP = 0,
    MP = 1,
    ATK = 2,
    DEF = 3,
    DEX = 4,
    REPLAY = 5,
    SPIRIT = 6,
}

public enum BpAttrType
{
    HP = 0,
    ATK = 1,
    DEF = 2,
    DEX = 3,
    MAGIC = 4,
}

public enum FightProcessFlag
{
    None = 0,
    PlayerActionEnd = 1,
    PetActionEnd = 2,
    /// <summary>
    /// AllEnd equals PlayerActionEnd | PetActionEnd (1 | 2 = 3), so setting both end bits yields
    /// AllEnd.
    /// </summary>
    AllEnd = 3,
}

/// <summary>
/// Right is 0, so an unset EntrySide reads as Right.
/// </summary>
public enum EntrySide
{
    Right = 0,
    Left = 1,
}

/// <summary>
/// Being const, these names are copied into each calling assembly at compile time, so a changed
/// value reaches callers only when they are recompiled.
/// </summary>
public static class EffectDefine
{
    public const string EFFECT_HIT = "HitEffect";
    public const string EFFECT_CRITICAL = "CriticalEffect";
    public const string EFFECT_CLEAN = "CleanEffect";
    public const string EFFECT_REBIRTH = "RebirthEffect";
    public const string EFFECT_KO = "KOEffect";
    public const string EFFECT_COMBO = "ComboEffect";
    public const string EFFECT_DEAD = "DeathEffect";
}

/// <summary>
/// A default EnemyInfo has a null name and both level bounds at 0. Nothing here checks that minLv
/// does not exceed maxLv.
/// </summary>
public struct EnemyInfo
{
    public string name;
    public int minLv;
    public int maxLv;
}
