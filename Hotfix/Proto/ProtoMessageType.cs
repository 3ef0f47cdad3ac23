/*
 * Declares protobuf-mapped enums for character object types, character flag bits, message-tip
 * kinds, experience kinds and item flag bits. PROTO_CHAR_FS and PROTO_ITEM_FLAG use power-of-two
 * values, so several can be OR-ed into one int; the other three count up from 0. Every member
 * carries an OriginalName attribute that protobuf reflection uses to match the declared proto
 * name.
 */
namespace Proto {
  /// <summary>
  /// Values 0 to 7 run without gaps, and NUM, at 7, equals the count of members before it, so an
  /// array of length NUM takes every other member as an index.
  /// </summary>
  public enum PROTO_CHAR_OBJTYPE {
    /// <summary>
    /// Protobuf decodes an absent enum field as 0, so an unset object type reads as NULL.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_OBJTYPE_NULL")]
    PROTO_CHAR_OBJTYPE_NULL = 0,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_OBJTYPE_CHAR")]
    PROTO_CHAR_OBJTYPE_CHAR = 1,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_OBJTYPE_ITEM")]
    PROTO_CHAR_OBJTYPE_ITEM = 2,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_OBJTYPE_GOLD")]
    PROTO_CHAR_OBJTYPE_GOLD = 3,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_OBJTYPE_WARP")]
    PROTO_CHAR_OBJTYPE_WARP = 4,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_OBJTYPE_SHIP")]
    PROTO_CHAR_OBJTYPE_SHIP = 5,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_OBJTYPE_PIER")]
    PROTO_CHAR_OBJTYPE_PIER = 6,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_OBJTYPE_NUM")]
    PROTO_CHAR_OBJTYPE_NUM = 7,
  }

  #region Enums
  /// <summary>
  ///* 交易標記
  /// </summary>
  public enum PROTO_CHAR_FS {
    /// <summary>
    /// Bit flags, each a distinct power of two, so a state combines them with |, tests one with
    /// &amp; and clears one with &amp; ~. Example: PARTY | DUEL | TRADEITEM = 1 + 2 + 8 = 11, and
    /// 11 &amp; 4 is 0, so TRADECARD is not set. The enum lacks System.Flags, so ToString on 11
    /// prints the number, not member names.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_NONE")]
    PROTO_CHAR_FS_NONE = 0,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_PARTY")]
    PROTO_CHAR_FS_PARTY = 1,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_DUEL")]
    PROTO_CHAR_FS_DUEL = 2,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_TRADECARD")]
    PROTO_CHAR_FS_TRADECARD = 4,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_TRADEITEM")]
    PROTO_CHAR_FS_TRADEITEM = 8,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_BATTLE_INJURY")]
    PROTO_CHAR_FS_BATTLE_INJURY = 16,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_SHIELDSTREET")]
    PROTO_CHAR_FS_SHIELDSTREET = 32,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_LOOKEDSTREET")]
    PROTO_CHAR_FS_LOOKEDSTREET = 64,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_SHIELDPLAYER")]
    PROTO_CHAR_FS_SHIELDPLAYER = 128,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_MUSIC")]
    PROTO_CHAR_FS_MUSIC = 256,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_EFFECT")]
    PROTO_CHAR_FS_EFFECT = 512,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_BATTLE_CARD")]
    PROTO_CHAR_FS_BATTLE_CARD = 1024,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_BATTLELOCK")]
    PROTO_CHAR_FS_BATTLELOCK = 2048,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_STALL_ONE")]
    PROTO_CHAR_FS_STALL_ONE = 4096,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_SHIELDPET")]
    PROTO_CHAR_FS_SHIELDPET = 8192,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_BATTLERANDOM")]
    PROTO_CHAR_FS_BATTLERANDOM = 16384,
    /// <summary>
    /// The sixteen flag bits span 1 to 32768, so OR-ing them all gives 65535, which fits in the low
    /// 16 bits.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_CHAR_FS_FULL_MEMBERS")]
    PROTO_CHAR_FS_FULL_MEMBERS = 32768,
  }

  /// <summary>
  /// Tip kinds run from 0 to 5. ITEM (1) and CURRENCY (3) carry the same numbers as
  /// CurrencyType.Item and CurrencyType.Currency, so a cast between the two enums keeps those two
  /// cases.
  /// </summary>
  public enum PROTO_MESSAGETIP_TYPE {
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_MESSAGETIP_TYPE_NONE")]
    PROTO_MESSAGETIP_TYPE_NONE = 0,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_MESSAGETIP_TYPE_ITEM")]
    PROTO_MESSAGETIP_TYPE_ITEM = 1,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_MESSAGETIP_TYPE_PET")]
    PROTO_MESSAGETIP_TYPE_PET = 2,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_MESSAGETIP_TYPE_CURRENCY")]
    PROTO_MESSAGETIP_TYPE_CURRENCY = 3,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_MESSAGETIP_TYPE_EXP")]
    PROTO_MESSAGETIP_TYPE_EXP = 4,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_MESSAGETIP_TYPE_LEVELUP")]
    PROTO_MESSAGETIP_TYPE_LEVELUP = 5,
  }

  /// <summary>
  ///* 经验类型
  /// </summary>
  public enum PROTO_EXP_TYPE {
    /// <summary>
    /// PLAYER at 0 is also the protobuf default, so an experience message with no type field reads
    /// as player experience.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_EXP_TYPE_PLAYER")]
    PROTO_EXP_TYPE_PLAYER = 0,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_EXP_TYPE_PET")]
    PROTO_EXP_TYPE_PET = 1,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_EXP_TYPE_SKILL")]
    PROTO_EXP_TYPE_SKILL = 2,
  }

  /// <summary>
  /// Item flags double from 1 to 4096, with NONE at 0. Test one with (flags &amp;
  /// PROTO_ITEM_FLAG_IS_EQUIP) != 0. Example: 64 | 256 = 320 sets IS_EQUIP and IS_SEAL, and 320
  /// &amp; 4 is 0, so APPRAISAL is clear.
  /// </summary>
  public enum PROTO_ITEM_FLAG {
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_NONE")]
    PROTO_ITEM_FLAG_NONE = 0,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_ISMAIL")]
    PROTO_ITEM_FLAG_ISMAIL = 1,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_COOK")]
    PROTO_ITEM_FLAG_COOK = 2,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_APPRAISAL")]
    PROTO_ITEM_FLAG_APPRAISAL = 4,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_USE_EQUIP")]
    PROTO_ITEM_FLAG_USE_EQUIP = 8,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_DICE_PASS")]
    PROTO_ITEM_FLAG_DICE_PASS = 16,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_LOGOUT_PASS")]
    PROTO_ITEM_FLAG_LOGOUT_PASS = 32,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_IS_EQUIP")]
    PROTO_ITEM_FLAG_IS_EQUIP = 64,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_IS_CARVE")]
    PROTO_ITEM_FLAG_IS_CARVE = 128,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_IS_SEAL")]
    PROTO_ITEM_FLAG_IS_SEAL = 256,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_IS_CHANGE_NAME")]
    PROTO_ITEM_FLAG_IS_CHANGE_NAME = 512,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_IS_CAN_INLAY")]
    PROTO_ITEM_FLAG_IS_CAN_INLAY = 1024,
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_IS_COMPOSITE")]
    PROTO_ITEM_FLAG_IS_COMPOSITE = 2048,
    /// <summary>
    /// IS_INLAY is the highest of thirteen flag bits, so OR-ing every flag gives 8191.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("PROTO_ITEM_FLAG_IS_INLAY")]
    PROTO_ITEM_FLAG_IS_INLAY = 4096,
  }

  #endregion
}
