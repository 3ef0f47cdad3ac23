/*
 * Lists the currency kinds as a protobuf enum. Each member's OriginalNameAttribute keeps the exact
 * name from the .proto definition, which Google.Protobuf uses for reflection and JSON. Binary
 * messages carry only the integer. The numbers must stay exactly as declared, because client and
 * server read them alike, and a number this client does not list still arrives as a plain integer
 * cast to this enum.
 */
namespace Proto {
  /// <summary>
  /// 货币类型
  /// </summary>
  public enum PROTO_CURRENCY {
    /// <summary>
    /// Values must match the server's protobuf enum; GOLD is 0 and the default.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_GOLD")]
    PROTO_CURRENCY_GOLD = 0,
    /// <summary>
    /// The attribute string must equal the .proto name exactly, or JSON parsing by name no longer
    /// maps to this member.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CRYSTAL")]
    PROTO_CURRENCY_CRYSTAL = 1,
    /// <summary>
    /// BIND_CRYSTAL (2) is a separate value from CRYSTAL (1); code that treats the two alike has to
    /// group them itself.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_BIND_CRYSTAL")]
    PROTO_CURRENCY_BIND_CRYSTAL = 2,
    /// <summary>
    /// CRYSTAL_ALL sits beside CRYSTAL and BIND_CRYSTAL as its own value 3.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CRYSTAL_ALL")]
    PROTO_CURRENCY_CRYSTAL_ALL = 3,
    /// <summary>
    /// Moving these lines is harmless, but changing a number is not, since the number is what
    /// travels on the wire.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CARD")]
    PROTO_CURRENCY_CARD = 4,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_FAME")]
    PROTO_CURRENCY_FAME = 5,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_COINS")]
    PROTO_CURRENCY_COINS = 6,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_DFAMEMAX")]
    PROTO_CURRENCY_DFAMEMAX = 7,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_EXP")]
    PROTO_CURRENCY_EXP = 8,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_REXP")]
    PROTO_CURRENCY_REXP = 9,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CRYSTAL_EXP")]
    PROTO_CURRENCY_CRYSTAL_EXP = 10,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_SHARE_POINT")]
    PROTO_CURRENCY_SHARE_POINT = 11,
    /// <summary>
    /// BANK_GOLD (12) and GOLD (0) are distinct values, so a switch over currencies needs a case
    /// for each.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_BANK_GOLD")]
    PROTO_CURRENCY_BANK_GOLD = 12,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_DAY_CARD")]
    PROTO_CURRENCY_DAY_CARD = 13,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_FRUITY_SCORE")]
    PROTO_CURRENCY_FRUITY_SCORE = 14,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_DRAW_WISH_KEY")]
    PROTO_CURRENCY_DRAW_WISH_KEY = 15,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_DRAW_GOLD_CNT")]
    PROTO_CURRENCY_DRAW_GOLD_CNT = 16,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_ITEMSTONE")]
    PROTO_CURRENCY_ITEMSTONE = 17,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_PETEXPBUFF")]
    PROTO_CURRENCY_PETEXPBUFF = 18,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_MAGIC_CORE")]
    PROTO_CURRENCY_MAGIC_CORE = 19,
    /// <summary>
    /// Every number from 0 to 44 is used exactly once; giving a new member one of them would make
    /// two names decode from the same wire value.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_DRAW_MCZS")]
    PROTO_CURRENCY_DRAW_MCZS = 20,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_AREA_TIME")]
    PROTO_CURRENCY_AREA_TIME = 21,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_DIFF_COST_KEY")]
    PROTO_CURRENCY_DIFF_COST_KEY = 22,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_FAMILY_CONTRIBUTE")]
    PROTO_CURRENCY_FAMILY_CONTRIBUTE = 23,
    /// <summary>
    /// GOLD_MAX is its own currency value 24, apart from GOLD at 0.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_GOLD_MAX")]
    PROTO_CURRENCY_GOLD_MAX = 24,
    /// <summary>
    /// FLURRY_GOLD takes 25, directly after GOLD_MAX at 24.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_FLURRY_GOLD")]
    PROTO_CURRENCY_FLURRY_GOLD = 25,
    /// <summary>
    /// 艾利都大冒險幣
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_BETA_COIN")]
    PROTO_CURRENCY_BETA_COIN = 26,

    /// <summary>
    /// 挑战者试炼A
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_YHXB_A")]
    PROTO_CURRENCY_YHXB_A = 27,

    /// <summary>
    /// 挑战者试炼B
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_YHXB_B")]
    PROTO_CURRENCY_YHXB_B = 28,

    /// <summary>
    /// 挑战者试炼-元素豚的结晶
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_YHXB_Y")]
    PROTO_CURRENCY_YHXB_Y = 29,

    // 808元素换物资
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_1")]
    PROTO_CURRENCY_CGYH_1 = 30,
    /// <summary>
    /// CGYH_1 to CGYH_9 run contiguously from 30 to 38, so CGYH_n is 29 + n.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_2")]
    PROTO_CURRENCY_CGYH_2 = 31,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_3")]
    PROTO_CURRENCY_CGYH_3 = 32,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_4")]
    PROTO_CURRENCY_CGYH_4 = 33,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_5")]
    PROTO_CURRENCY_CGYH_5 = 34,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_6")]
    PROTO_CURRENCY_CGYH_6 = 35,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_7")]
    PROTO_CURRENCY_CGYH_7 = 36,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_8")]
    PROTO_CURRENCY_CGYH_8 = 37,
    /// <summary>
    /// CGYH_9 at 38 closes the CGYH run, and TRUST_SCORE continues at 39 with no gap.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_CGYH_9")]
    PROTO_CURRENCY_CGYH_9 = 38,
    /// <summary>
    /// Values run contiguously from 0 to 44; the fund entry breaks the run at 999.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_TRUST_SCORE")]
    PROTO_CURRENCY_TRUST_SCORE = 39,
    /// <summary>
    /// 收圍賽
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_COLLECT_SCORE")]
    PROTO_CURRENCY_COLLECT_SCORE = 40,
    /// <summary>
    /// BIND_COIN (41) is a separate value from COINS (6).
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_BIND_COIN")]
    PROTO_CURRENCY_BIND_COIN = 41,
    /// <summary>
    /// BOUND_GOLD (42) is distinct from both GOLD (0) and GOLD_MAX (24).
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_BOUND_GOLD")]
    PROTO_CURRENCY_BOUND_GOLD = 42,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_LAND_SCORE")]
    PROTO_CURRENCY_LAND_SCORE = 43,
    /// <summary>
    /// A new member needs a number the server also uses; 45 to 998 are unused in this enum.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_MINUTE")]
    PROTO_CURRENCY_MINUTE = 44,

    /// <summary>
    /// 社团基金
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CURRENCY_SOCIETYFUND_Fund")]
    PROTO_CURRENCY_SOCIETYFUND_Fund = 999,
  }
}
