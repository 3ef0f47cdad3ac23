/// <summary>
/// Declares a protobuf enum of 92 members numbered 0 through 91 with no gaps: ALL at zero, then one
/// member for each pet property, covering identity, stats, elements, status effects and the base,
/// star and BP groups. Each member carries OriginalName, so Google.Protobuf's JSON formatter and
/// parser use the exact .proto spelling rather than the C# identifier. The integers are the values
/// sent on the wire, so peers built from the same .proto agree only while every number stays fixed.
/// New members belong at the end with the next unused number.
/// </summary>
public enum PROTO_PET_TYPE {
	/// <summary>
	/// ALL holds 0, the proto3 default, so a message that omits this field is read as ALL and not
	/// as ID or any other single property.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_ALL")] PROTO_PET_TYPE_ALL = 0,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_ID")] PROTO_PET_TYPE_ID = 1,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_ANIMATIONDATAID")] PROTO_PET_TYPE_ANIMATIONDATAID = 2,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_TRIBE")] PROTO_PET_TYPE_TRIBE = 3,
	/// <summary>
	/// Current and maximum pairs sit on adjacent numbers: HP 4 with MAXHP 5, MP 6 with MAXMP 7, and
	/// EXP 8 with MAXEXP 9. In each pair the maximum is the current value plus one.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_HP")] PROTO_PET_TYPE_HP = 4,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXHP")] PROTO_PET_TYPE_MAXHP = 5,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MP")] PROTO_PET_TYPE_MP = 6,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXMP")] PROTO_PET_TYPE_MAXMP = 7,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_EXP")] PROTO_PET_TYPE_EXP = 8,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXEXP")] PROTO_PET_TYPE_MAXEXP = 9,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_LEVEL")] PROTO_PET_TYPE_LEVEL = 10,
	/// <summary>
	/// ATTACKPOWER, DEFENCEPOWER, AGILITY and MAGICPOWER take 11 to 14. They are separate members
	/// from ATK, DEF, QUICK and MAGIC at 33 to 36, and each one has its own wire number.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_ATTACKPOWER")] PROTO_PET_TYPE_ATTACKPOWER = 11,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_DEFENCEPOWER")] PROTO_PET_TYPE_DEFENCEPOWER = 12,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_AGILITY")] PROTO_PET_TYPE_AGILITY = 13,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAGICPOWER")] PROTO_PET_TYPE_MAGICPOWER = 14,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_RECOVERY")] PROTO_PET_TYPE_RECOVERY = 15,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_AI")] PROTO_PET_TYPE_AI = 16,
	/// <summary>
	/// The element members run from 17 to 20 in the order EARTH, WATER, FIRE, WIND.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_EARTH")] PROTO_PET_TYPE_EARTH = 17,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_WATER")] PROTO_PET_TYPE_WATER = 18,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_FIRE")] PROTO_PET_TYPE_FIRE = 19,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_WIND")] PROTO_PET_TYPE_WIND = 20,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXSKILL")] PROTO_PET_TYPE_MAXSKILL = 21,
	/// <summary>
	/// HASCHANGEDNAME, NAME and FREENAME are three distinct numbers, 22 to 24, so each can be set
	/// or read without the other two.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_HASCHANGEDNAME")] PROTO_PET_TYPE_HASCHANGEDNAME = 22,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NAME")] PROTO_PET_TYPE_NAME = 23,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_FREENAME")] PROTO_PET_TYPE_FREENAME = 24,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_DEPARTUREBATTLESTATUS")] PROTO_PET_TYPE_DEPARTUREBATTLESTATUS = 25,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_INJURY")] PROTO_PET_TYPE_INJURY = 26,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_LOCKSTATUS")] PROTO_PET_TYPE_LOCKSTATUS = 27,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_HEADID")] PROTO_PET_TYPE_HEADID = 28,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_POWER")] PROTO_PET_TYPE_POWER = 29,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_HALO")] PROTO_PET_TYPE_HALO = 30,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MATID")] PROTO_PET_TYPE_MATID = 31,
	/// <summary>
	/// VITAL, ATK, DEF, QUICK and MAGIC take 32 to 36, and the four MOD members follow directly at
	/// 37 to 40.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_VITAL")] PROTO_PET_TYPE_VITAL = 32,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_ATK")] PROTO_PET_TYPE_ATK = 33,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_DEF")] PROTO_PET_TYPE_DEF = 34,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_QUICK")] PROTO_PET_TYPE_QUICK = 35,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAGIC")] PROTO_PET_TYPE_MAGIC = 36,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MODCRITICAL")] PROTO_PET_TYPE_MODCRITICAL = 37,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MODCOUNTER")] PROTO_PET_TYPE_MODCOUNTER = 38,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MODHITRATE")] PROTO_PET_TYPE_MODHITRATE = 39,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MODAVOID")] PROTO_PET_TYPE_MODAVOID = 40,
	/// <summary>
	/// POISON through AMNESIA form a run of six status members, numbered 41 to 46.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_POISON")] PROTO_PET_TYPE_POISON = 41,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_SLEEP")] PROTO_PET_TYPE_SLEEP = 42,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_STONE")] PROTO_PET_TYPE_STONE = 43,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_DRUNK")] PROTO_PET_TYPE_DRUNK = 44,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_CONFUSION")] PROTO_PET_TYPE_CONFUSION = 45,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_AMNESIA")] PROTO_PET_TYPE_AMNESIA = 46,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_SEQNO")] PROTO_PET_TYPE_SEQNO = 47,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_INITBASE")] PROTO_PET_TYPE_INITBASE = 48,
	/// <summary>
	/// From 49 to 58 the base members alternate NOW and MAX in the order VITAL, STR, TGH, QUICK,
	/// MAGIC. Every NOW value is odd and its MAX is the next even number, for example NOWSTRBASE 51
	/// and MAXSTRBASE 52. TOTALBASE follows at 59.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWVITALBASE")] PROTO_PET_TYPE_NOWVITALBASE = 49,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXVITALBASE")] PROTO_PET_TYPE_MAXVITALBASE = 50,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWSTRBASE")] PROTO_PET_TYPE_NOWSTRBASE = 51,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXSTRBASE")] PROTO_PET_TYPE_MAXSTRBASE = 52,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWTGHBASE")] PROTO_PET_TYPE_NOWTGHBASE = 53,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXTGHBASE")] PROTO_PET_TYPE_MAXTGHBASE = 54,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWQUICKBASE")] PROTO_PET_TYPE_NOWQUICKBASE = 55,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXQUICKBASE")] PROTO_PET_TYPE_MAXQUICKBASE = 56,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWMAGICBASE")] PROTO_PET_TYPE_NOWMAGICBASE = 57,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAXMAGICBASE")] PROTO_PET_TYPE_MAXMAGICBASE = 58,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_TOTALBASE")] PROTO_PET_TYPE_TOTALBASE = 59,
	/// <summary>
	/// The NOW star members at 60 to 64 use the same VITAL, STR, TGH, QUICK, MAGIC order as the
	/// base group.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWVITALSTAR")] PROTO_PET_TYPE_NOWVITALSTAR = 60,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWSTRSTAR")] PROTO_PET_TYPE_NOWSTRSTAR = 61,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWTGHSTAR")] PROTO_PET_TYPE_NOWTGHSTAR = 62,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWQUICKSTAR")] PROTO_PET_TYPE_NOWQUICKSTAR = 63,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_NOWMAGICSTAR")] PROTO_PET_TYPE_NOWMAGICSTAR = 64,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_POINTVALUE")] PROTO_PET_TYPE_POINTVALUE = 65,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_RESETTIME")] PROTO_PET_TYPE_RESETTIME = 66,
	/// <summary>
	/// RESET_INFO at 67 and RESETBASE_INFO at 84 are different numbers. Renaming either C#
	/// identifier leaves its JSON name unchanged, because that name comes from the OriginalName
	/// string.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_RESET_INFO")] PROTO_PET_TYPE_RESET_INFO = 67,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_RARE")] PROTO_PET_TYPE_RARE = 68,
	/// <summary>
	/// The INIT star members at 69 to 73 repeat the NOW star order, so each INIT value is its NOW
	/// counterpart plus 9; NOWVITALSTAR 60 gives INITVITALSTAR 69, and NOWMAGICSTAR 64 gives
	/// INITMAGICSTAR 73.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_INITVITALSTAR")] PROTO_PET_TYPE_INITVITALSTAR = 69,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_INITSTRSTAR")] PROTO_PET_TYPE_INITSTRSTAR = 70,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_INITTGHSTAR")] PROTO_PET_TYPE_INITTGHSTAR = 71,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_INITQUICKSTAR")] PROTO_PET_TYPE_INITQUICKSTAR = 72,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_INITMAGICSTAR")] PROTO_PET_TYPE_INITMAGICSTAR = 73,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_WILD")] PROTO_PET_TYPE_WILD = 74,
	/// <summary>
	/// The BP members at 75 to 79 follow the VITAL, ATK, DEF, QUICK, MAGIC order of 32 to 36, each
	/// offset by 43; VITAL 32 gives BPVITAL 75, and MAGIC 36 gives BPMAGIC 79.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_BPVITAL")] PROTO_PET_TYPE_BPVITAL = 75,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_BPATK")] PROTO_PET_TYPE_BPATK = 76,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_BPDEF")] PROTO_PET_TYPE_BPDEF = 77,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_BPQUICK")] PROTO_PET_TYPE_BPQUICK = 78,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_BPMAGIC")] PROTO_PET_TYPE_BPMAGIC = 79,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_EQUIPMENT")] PROTO_PET_TYPE_EQUIPMENT = 80,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_ENTRY_ATT")] PROTO_PET_TYPE_ENTRY_ATT = 81,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_POTENTIAL")] PROTO_PET_TYPE_POTENTIAL = 82,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_CAN_RIDE")] PROTO_PET_TYPE_CAN_RIDE = 83,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_RESETBASE_INFO")] PROTO_PET_TYPE_RESETBASE_INFO = 84,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_BOND_INFO")] PROTO_PET_TYPE_BOND_INFO = 85,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_CNT_RAND")] PROTO_PET_TYPE_CNT_RAND = 86,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAX_CREST")] PROTO_PET_TYPE_MAX_CREST = 87,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_CNT_MERGE")] PROTO_PET_TYPE_CNT_MERGE = 88,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_MAX_LOYALTY")] PROTO_PET_TYPE_MAX_LOYALTY = 89,
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_UUID")] PROTO_PET_TYPE_UUID = 90,
	/// <summary>
	/// REFORM_MUTATION at 91 is the highest value. Encoded as a varint, every member from 0 to 91
	/// takes one byte, values up to 127 would still take one, and 128 or more take two. A C# enum
	/// variable can hold any int, so a number such as 92 from a peer built on a later .proto can
	/// still arrive; a switch over this type needs a default branch.
	/// </summary>
	[Google.Protobuf.Reflection.OriginalName("PROTO_PET_TYPE_REFORM_MUTATION")] PROTO_PET_TYPE_REFORM_MUTATION = 91,
}
