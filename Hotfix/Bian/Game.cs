#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Bian {

  #region Enums
  /// <summary>
  /// PROTO_PLAYER_TYPE numbers its members from 0 to 135, each one step above the last, one member
  /// per player attribute. When a value travels in a protobuf message only this number is encoded.
  /// Renumbering or reusing a number therefore changes what an already encoded value decodes to.
  /// Renaming a C# member leaves the binary encoding unchanged but not name-based formats, which
  /// match the OriginalName string.
  /// </summary>
  public enum PROTO_PLAYER_TYPE {
    /// <summary>
    /// Zero is the protobuf default for an enum field and also the value of
    /// default(PROTO_PLAYER_TYPE). An unset field or a fresh variable therefore reads back as
    /// PROTO_PLAYER_TYPE_ALL, the same as an explicit ALL.
    /// </summary>
    [pbr::OriginalName("PROTO_PLAYER_TYPE_ALL")] PROTO_PLAYER_TYPE_ALL = 0,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CDKEY")] PROTO_PLAYER_TYPE_CDKEY = 1,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_HP")] PROTO_PLAYER_TYPE_HP = 2,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAXHP")] PROTO_PLAYER_TYPE_MAXHP = 3,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MP")] PROTO_PLAYER_TYPE_MP = 4,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAXMP")] PROTO_PLAYER_TYPE_MAXMP = 5,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_VITAL")] PROTO_PLAYER_TYPE_VITAL = 6,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_VITAL2")] PROTO_PLAYER_TYPE_VITAL2 = 7,
    /// <summary>
    /// Several attributes come in pairs such as STR and STR2 or TGH and TGH2, and each half of a
    /// pair has its own number. A switch or comparison on one half never matches the other.
    /// </summary>
    [pbr::OriginalName("PROTO_PLAYER_TYPE_STR")] PROTO_PLAYER_TYPE_STR = 8,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_STR2")] PROTO_PLAYER_TYPE_STR2 = 9,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_TGH")] PROTO_PLAYER_TYPE_TGH = 10,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_TGH2")] PROTO_PLAYER_TYPE_TGH2 = 11,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_DEX")] PROTO_PLAYER_TYPE_DEX = 12,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_DEX2")] PROTO_PLAYER_TYPE_DEX2 = 13,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAGIC")] PROTO_PLAYER_TYPE_MAGIC = 14,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAGIC2")] PROTO_PLAYER_TYPE_MAGIC2 = 15,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MODSTAMINA")] PROTO_PLAYER_TYPE_MODSTAMINA = 16,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MODDEX")] PROTO_PLAYER_TYPE_MODDEX = 17,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MODINTELLIGENCE")] PROTO_PLAYER_TYPE_MODINTELLIGENCE = 18,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_EXP")] PROTO_PLAYER_TYPE_EXP = 19,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAPEXP")] PROTO_PLAYER_TYPE_MAPEXP = 20,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_LEVEL")] PROTO_PLAYER_TYPE_LEVEL = 21,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_ATTACKPOWER")] PROTO_PLAYER_TYPE_ATTACKPOWER = 22,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_DEFENCEPOWER")] PROTO_PLAYER_TYPE_DEFENCEPOWER = 23,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAGICPOWER")] PROTO_PLAYER_TYPE_MAGICPOWER = 24,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_RECOVERY")] PROTO_PLAYER_TYPE_RECOVERY = 25,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CHARM")] PROTO_PLAYER_TYPE_CHARM = 26,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FAME")] PROTO_PLAYER_TYPE_FAME = 27,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_DAILYFAME")] PROTO_PLAYER_TYPE_DAILYFAME = 28,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_EARTH")] PROTO_PLAYER_TYPE_EARTH = 29,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_WATER")] PROTO_PLAYER_TYPE_WATER = 30,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FIRE")] PROTO_PLAYER_TYPE_FIRE = 31,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_WIND")] PROTO_PLAYER_TYPE_WIND = 32,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_JOB")] PROTO_PLAYER_TYPE_JOB = 33,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_JOBNAME")] PROTO_PLAYER_TYPE_JOBNAME = 34,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_JOBANCESTRYNAME")] PROTO_PLAYER_TYPE_JOBANCESTRYNAME = 35,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_TITLENAME")] PROTO_PLAYER_TYPE_TITLENAME = 36,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_NAME")] PROTO_PLAYER_TYPE_NAME = 37,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_HEADID")] PROTO_PLAYER_TYPE_HEADID = 38,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CHATID")] PROTO_PLAYER_TYPE_CHATID = 39,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_TITLEID")] PROTO_PLAYER_TYPE_TITLEID = 40,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_POINTVALUE")] PROTO_PLAYER_TYPE_POINTVALUE = 41,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_AGILITY")] PROTO_PLAYER_TYPE_AGILITY = 42,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_GMMODE")] PROTO_PLAYER_TYPE_GMMODE = 43,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MODCRITICAL")] PROTO_PLAYER_TYPE_MODCRITICAL = 44,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MODCOUNTER")] PROTO_PLAYER_TYPE_MODCOUNTER = 45,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MODHITRATE")] PROTO_PLAYER_TYPE_MODHITRATE = 46,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MODAVOID")] PROTO_PLAYER_TYPE_MODAVOID = 47,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_POISON")] PROTO_PLAYER_TYPE_POISON = 48,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_SLEEP")] PROTO_PLAYER_TYPE_SLEEP = 49,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_STONE")] PROTO_PLAYER_TYPE_STONE = 50,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_DRUNK")] PROTO_PLAYER_TYPE_DRUNK = 51,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CONFUSION")] PROTO_PLAYER_TYPE_CONFUSION = 52,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_AMNESIA")] PROTO_PLAYER_TYPE_AMNESIA = 53,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_DUELPOINT")] PROTO_PLAYER_TYPE_DUELPOINT = 54,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_INJURY")] PROTO_PLAYER_TYPE_INJURY = 55,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_TRIBE")] PROTO_PLAYER_TYPE_TRIBE = 56,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_PENALTY")] PROTO_PLAYER_TYPE_PENALTY = 57,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_BPNUM")] PROTO_PLAYER_TYPE_BPNUM = 58,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_BPUSE")] PROTO_PLAYER_TYPE_BPUSE = 59,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_AVATARID")] PROTO_PLAYER_TYPE_AVATARID = 60,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_HAVESKILLLIMIT")] PROTO_PLAYER_TYPE_HAVESKILLLIMIT = 61,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_WALKSPEED")] PROTO_PLAYER_TYPE_WALKSPEED = 62,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_OBJINDEX")] PROTO_PLAYER_TYPE_OBJINDEX = 63,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_ENCOUNTERSTATUS")] PROTO_PLAYER_TYPE_ENCOUNTERSTATUS = 64,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAGICSTR")] PROTO_PLAYER_TYPE_MAGICSTR = 65,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAGICRESISTANCE")] PROTO_PLAYER_TYPE_MAGICRESISTANCE = 66,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_ITEMGRIDNUM")] PROTO_PLAYER_TYPE_ITEMGRIDNUM = 67,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_LOCKFLAG")] PROTO_PLAYER_TYPE_LOCKFLAG = 68,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_OFFLINETIME")] PROTO_PLAYER_TYPE_OFFLINETIME = 69,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_HPPOND")] PROTO_PLAYER_TYPE_HPPOND = 70,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MPPOND")] PROTO_PLAYER_TYPE_MPPOND = 71,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_VALIDATIONFLAG")] PROTO_PLAYER_TYPE_VALIDATIONFLAG = 72,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FAMILYNAME")] PROTO_PLAYER_TYPE_FAMILYNAME = 73,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FAMILYJOB")] PROTO_PLAYER_TYPE_FAMILYJOB = 74,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FAMILYBADGE")] PROTO_PLAYER_TYPE_FAMILYBADGE = 75,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_GOLD")] PROTO_PLAYER_TYPE_GOLD = 76,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_VIGOR")] PROTO_PLAYER_TYPE_VIGOR = 77,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CRYSTAL")] PROTO_PLAYER_TYPE_CRYSTAL = 78,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_LOCKCRYSTAL")] PROTO_PLAYER_TYPE_LOCKCRYSTAL = 79,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_DAYVIGOR")] PROTO_PLAYER_TYPE_DAYVIGOR = 80,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_VIGORCOUNT")] PROTO_PLAYER_TYPE_VIGORCOUNT = 81,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_JOB_ANCESTRY")] PROTO_PLAYER_TYPE_JOB_ANCESTRY = 82,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAPID")] PROTO_PLAYER_TYPE_MAPID = 83,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FLOOR")] PROTO_PLAYER_TYPE_FLOOR = 84,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_SHAREPOINT")] PROTO_PLAYER_TYPE_SHAREPOINT = 85,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_VIPCARD")] PROTO_PLAYER_TYPE_VIPCARD = 86,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_DOWNLOAD")] PROTO_PLAYER_TYPE_DOWNLOAD = 87,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_SKINID")] PROTO_PLAYER_TYPE_SKINID = 88,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_ACCTID")] PROTO_PLAYER_TYPE_ACCTID = 89,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_HEADDRESS")] PROTO_PLAYER_TYPE_HEADDRESS = 90,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_WEAPONIMAGE")] PROTO_PLAYER_TYPE_WEAPONIMAGE = 91,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_BASEIMAGE")] PROTO_PLAYER_TYPE_BASEIMAGE = 92,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_RIDESKIN")] PROTO_PLAYER_TYPE_RIDESKIN = 93,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_STONEITEM")] PROTO_PLAYER_TYPE_STONEITEM = 94,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_ROLEHALO")] PROTO_PLAYER_TYPE_ROLEHALO = 95,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_REBIRTHVIEW")] PROTO_PLAYER_TYPE_REBIRTHVIEW = 96,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_MAGICCORE")] PROTO_PLAYER_TYPE_MAGICCORE = 97,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_BTSPEEDFLG")] PROTO_PLAYER_TYPE_BTSPEEDFLG = 98,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_PRIVILEGE_TIME")] PROTO_PLAYER_TYPE_PRIVILEGE_TIME = 99,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_SUPREME_TIME")] PROTO_PLAYER_TYPE_SUPREME_TIME = 100,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_KEY_MCZS")] PROTO_PLAYER_TYPE_KEY_MCZS = 101,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FAMILYID")] PROTO_PLAYER_TYPE_FAMILYID = 102,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_REPOISON")] PROTO_PLAYER_TYPE_REPOISON = 103,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_RESLEEP")] PROTO_PLAYER_TYPE_RESLEEP = 104,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_RESTONE")] PROTO_PLAYER_TYPE_RESTONE = 105,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_REDRUNK")] PROTO_PLAYER_TYPE_REDRUNK = 106,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_RECONFUSION")] PROTO_PLAYER_TYPE_RECONFUSION = 107,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_REAMNESIA")] PROTO_PLAYER_TYPE_REAMNESIA = 108,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_RECRITICAL")] PROTO_PLAYER_TYPE_RECRITICAL = 109,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_UNBIND_MAGIC_COIN")] PROTO_PLAYER_TYPE_UNBIND_MAGIC_COIN = 110,
    /// <summary>
    /// The CGYH entries run from 124 to 132 for suffixes 1 to 9, so suffix n maps to value 123 + n.
    /// For example, CGYH_5 is 123 + 5 = 128, and CGYH_9 is 132.
    /// </summary>
    [pbr::OriginalName("PROTO_PLAYER_TYPE_AREA_WORK_MIN")] PROTO_PLAYER_TYPE_AREA_WORK_MIN = 111,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FAMILY_CONTRIBUTE")] PROTO_PLAYER_TYPE_FAMILY_CONTRIBUTE = 112,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_JOBRANK")] PROTO_PLAYER_TYPE_JOBRANK = 113,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_BETACOIN")] PROTO_PLAYER_TYPE_BETACOIN = 114,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_FLURRY_GOLD")] PROTO_PLAYER_TYPE_FLURRY_GOLD = 115,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_SKIN_COUNT")] PROTO_PLAYER_TYPE_SKIN_COUNT = 116,
    /// <summary>
    /// Values 117 to 119 drop the TYPE_ segment from both the member name and the OriginalName
    /// string, and value 120 brings it back. A lookup by proto name must use PROTO_PLAYER_HONOR_ID
    /// as written, not a TYPE_-prefixed form.
    /// </summary>
    [pbr::OriginalName("PROTO_PLAYER_HONOR_ID")] PROTO_PLAYER_HONOR_ID = 117,
    [pbr::OriginalName("PROTO_PLAYER_HONOR_STAR")] PROTO_PLAYER_HONOR_STAR = 118,
    [pbr::OriginalName("PROTO_PLAYER_ITEM_CHANGE_IMAGE_EXPIRE_TIME")] PROTO_PLAYER_ITEM_CHANGE_IMAGE_EXPIRE_TIME = 119,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_BOSS_SUPPRESS_TOKEN_EXPIRE_TIME")] PROTO_PLAYER_TYPE_BOSS_SUPPRESS_TOKEN_EXPIRE_TIME = 120,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_YHXB_A")] PROTO_PLAYER_TYPE_YHXB_A = 121,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_YHXB_B")] PROTO_PLAYER_TYPE_YHXB_B = 122,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_YHXB_Y")] PROTO_PLAYER_TYPE_YHXB_Y = 123,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_1")] PROTO_PLAYER_TYPE_CGYH_1 = 124,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_2")] PROTO_PLAYER_TYPE_CGYH_2 = 125,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_3")] PROTO_PLAYER_TYPE_CGYH_3 = 126,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_4")] PROTO_PLAYER_TYPE_CGYH_4 = 127,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_5")] PROTO_PLAYER_TYPE_CGYH_5 = 128,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_6")] PROTO_PLAYER_TYPE_CGYH_6 = 129,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_7")] PROTO_PLAYER_TYPE_CGYH_7 = 130,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_8")] PROTO_PLAYER_TYPE_CGYH_8 = 131,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_CGYH_9")] PROTO_PLAYER_TYPE_CGYH_9 = 132,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_TRUST_SCORE")] PROTO_PLAYER_TYPE_TRUST_SCORE = 133,
    [pbr::OriginalName("PROTO_PLAYER_TYPE_COLLECT_SCORE")] PROTO_PLAYER_TYPE_COLLECT_SCORE = 134,
    /// <summary>
    /// The highest listed value is 135. Casting any other int still yields a PROTO_PLAYER_TYPE, so
    /// a switch over this type sends unlisted numbers to its default branch, or matches nothing if
    /// it has none.
    /// </summary>
    [pbr::OriginalName("PROTO_PLAYER_TYPE_HERO_TRIALS_TIMES")] PROTO_PLAYER_TYPE_HERO_TRIALS_TIMES = 135,
  }

  /// <summary>
  /// PROTO_PRIVILEGE_TYPE numbers seven members from 0 to 6 without gaps. As with the other enums
  /// here, the number is the identity on the wire and the OriginalName string is the identity in
  /// name-based formats.
  /// </summary>
  public enum PROTO_PRIVILEGE_TYPE {
    /// <summary>
    /// Being zero, this member is the value of any unset field and of
    /// default(PROTO_PRIVILEGE_TYPE). A reader cannot tell it apart from a value that was never
    /// assigned unless the field tracks presence separately.
    /// </summary>
    [pbr::OriginalName("PROTO_PRIVILEGE_ADD_DROP_MOSHI_LIMIT")] PROTO_PRIVILEGE_ADD_DROP_MOSHI_LIMIT = 0,
    [pbr::OriginalName("PROTO_PRIVILEGE_BATTLE_SPEEDUP")] PROTO_PRIVILEGE_BATTLE_SPEEDUP = 1,
    [pbr::OriginalName("PROTO_PRIVILEGE_FAST_SELL_MOSHI")] PROTO_PRIVILEGE_FAST_SELL_MOSHI = 2,
    [pbr::OriginalName("PROTO_PRIVILEGE_REMOTE_BANK")] PROTO_PRIVILEGE_REMOTE_BANK = 3,
    [pbr::OriginalName("PROTO_PRIVILEGE_FAST_REPAIR")] PROTO_PRIVILEGE_FAST_REPAIR = 4,
    [pbr::OriginalName("PROTO_PRIVILEGE_ADD_RUN_SPEED")] PROTO_PRIVILEGE_ADD_RUN_SPEED = 5,
    [pbr::OriginalName("PROTO_PRIVILEGE_FAST_JUDGE")] PROTO_PRIVILEGE_FAST_JUDGE = 6,
  }

  /// <summary>
  /// PROTO_REDPOINT_TYPE lists ten members numbered 0 to 9 without gaps. Its zero member, ACTIVITY,
  /// is what an unset field or default(PROTO_REDPOINT_TYPE) yields, so code that reads an unset
  /// field sees ACTIVITY.
  /// </summary>
  public enum PROTO_REDPOINT_TYPE {
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_ACTIVITY")] PROTO_REDPOINT_TYPE_ACTIVITY = 0,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_STREET")] PROTO_REDPOINT_TYPE_STREET = 1,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_FAMILY")] PROTO_REDPOINT_TYPE_FAMILY = 2,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_PET")] PROTO_REDPOINT_TYPE_PET = 3,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_AREA")] PROTO_REDPOINT_TYPE_AREA = 4,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_PLAYER")] PROTO_REDPOINT_TYPE_PLAYER = 5,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_WELFARE")] PROTO_REDPOINT_TYPE_WELFARE = 6,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_DAILY_ACTIVITY")] PROTO_REDPOINT_TYPE_DAILY_ACTIVITY = 7,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_OFFLINE_TRADE")] PROTO_REDPOINT_TYPE_OFFLINE_TRADE = 8,
    [pbr::OriginalName("PROTO_REDPOINT_TYPE_HUNDRED_TRADE")] PROTO_REDPOINT_TYPE_HUNDRED_TRADE = 9,
  }

  /// <summary>
  /// PROTO_SHOP_TYPE holds six members numbered 0 to 5, and BUY is its zero default. Any other int
  /// cast to this type falls outside the named members and reaches only a switch's default branch.
  /// </summary>
  public enum PROTO_SHOP_TYPE {
    [pbr::OriginalName("PROTO_SHOP_TYPE_BUY")] PROTO_SHOP_TYPE_BUY = 0,
    [pbr::OriginalName("PROTO_SHOP_TYPE_SELL")] PROTO_SHOP_TYPE_SELL = 1,
    [pbr::OriginalName("PROTO_SHOP_TYPE_APPRAISAL")] PROTO_SHOP_TYPE_APPRAISAL = 2,
    /// <summary>
    /// The member name and its OriginalName are both spelled REPIR, so parsing by name must match
    /// that exact string.
    /// </summary>
    [pbr::OriginalName("PROTO_SHOP_TYPE_REPIR")] PROTO_SHOP_TYPE_REPIR = 3,
    [pbr::OriginalName("PROTO_SHOP_TYPE_EXCHANGE")] PROTO_SHOP_TYPE_EXCHANGE = 4,
    [pbr::OriginalName("PROTO_SHOP_TYPE_LIMIT")] PROTO_SHOP_TYPE_LIMIT = 5,
  }

  /// <summary>
  /// PVP_ACTIVITY_TYPE has a single member and, unlike the other enums here, no OriginalName
  /// attribute. Anything that looks up that attribute finds none for Flurry_PK.
  /// </summary>
  public enum PVP_ACTIVITY_TYPE {
    /// <summary>
    /// As the only member and the zero value, Flurry_PK is also what default(PVP_ACTIVITY_TYPE) and
    /// an unset field yield. A cast from any nonzero int gives a value that matches no named
    /// member.
    /// </summary>
    Flurry_PK = 0,
  }

  #endregion

}

#endregion Designer generated code
