/*
 * Defines read-only row types for the Active configuration tables, each built by reading its
 * fields in a fixed order from a Bright ByteBuf. A table loader calls a static Deserialize method
 * or the constructor once per record. Afterwards Resolve is given the table map so nested Award_s
 * values can link to other tables, and TranslateText hands a translator to those same nested
 * awards. Property setters are private, so values are assigned only during construction. GetTypeId
 * returns a constant that differs per class, and ToString dumps every field for logging.
 */
namespace cfg.Active
{
/// <summary>
/// Active表--平民商城活动
/// </summary>
public sealed class CivilianShopConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads the row field by field, and the order of reads must match the byte layout exactly.
    /// Moving, adding or removing a read shifts every later field, so for example Title would then
    /// be decoded from bytes meant for something else.
    /// </summary>
    public CivilianShopConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Tlimit is read as a string while Limit, read next, is an int. Changing either type
        // changes how many bytes are consumed and misaligns Price and everything after it.
        Tlimit = _buf.ReadString();
        Limit = _buf.ReadInt();
        Price = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Goods = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Goods.Add(_e0);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor, so a loader can build this row from a
    /// buffer through one named entry point.
    /// </summary>
    public static CivilianShopConfig DeserializeCivilianShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.CivilianShopConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// Kept as the raw string read from the buffer. Nothing here parses it or checks it against
    /// Limit.
    /// </summary>
    public string Tlimit { get; private set; }
    /// <summary>
    /// 个人购买最大数
    /// </summary>
    public int Limit { get; private set; }
    /// <summary>
    /// 价格
    /// </summary>
    public int Price { get; private set; }
    /// <summary>
    /// 购买后获得的物品
    /// </summary>
    public System.Collections.Generic.List<Award_s> Goods { get; private set; }
    /// <summary>
    /// 标题- 购买提示
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 描述- 购买提示
    /// </summary>
    public string Msg { get; private set; }
    /// <summary>
    /// Constant type id exposed through the GetTypeId override. Every class in this file has a
    /// different value, so comparing GetTypeId results tells the row types apart.
    /// </summary>
    public const int __ID__ = 1807676835;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Passes the table map to each Goods entry so the awards can link what they reference. Null
    /// entries are skipped by the ?. operator. The int and string fields need no resolution.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Goods) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only the Goods entries receive the translator. Title and Msg are plain strings on this row
    /// and are not passed through it here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Goods) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Every field, including the last, is followed by a comma before the closing brace. For
    /// example, Id 7 and Limit 2 render as "{ Id:7,Tlimit:...,Limit:2,...,}". A null string
    /// concatenates as empty text, and Goods is rendered through StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Tlimit:" + Tlimit + ","
        + "Limit:" + Limit + ","
        + "Price:" + Price + ","
        + "Goods:" + Bright.Common.StringUtil.CollectionToString(Goods) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--平民周榜
/// </summary>
public sealed class CivilianWeekRankConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads Id, MinRank, MaxRank and MinScore as four consecutive ints, then the Prize list, Title
    /// and Msg. The read order must stay in step with the byte layout.
    /// </summary>
    public CivilianWeekRankConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // MinRank and MaxRank are stored as read. The constructor does not compare them, so any
        // ordering between the two bounds is left to the code that uses the row.
        MinRank = _buf.ReadInt();
        MaxRank = _buf.ReadInt();
        MinScore = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Prize.Add(_e0);}}
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static CivilianWeekRankConfig DeserializeCivilianWeekRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.CivilianWeekRankConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 排名最小值
    /// </summary>
    public int MinRank { get; private set; }
    /// <summary>
    /// 排名最大值
    /// </summary>
    public int MaxRank { get; private set; }
    /// <summary>
    /// 排名最小分数线
    /// </summary>
    public int MinScore { get; private set; }
    /// <summary>
    /// 该档奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> Prize { get; private set; }
    /// <summary>
    /// 标题
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Msg { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = 1704354797;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Only the Prize awards are resolved against the table map. The rank and score ints are plain
    /// values.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Passes the translator to each non-null Prize entry. Title and Msg on this row are not
    /// translated here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Formats all seven fields in read order, each followed by a comma. Prize goes through
    /// StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "MinRank:" + MinRank + ","
        + "MaxRank:" + MaxRank + ","
        + "MinScore:" + MinScore + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--集卡活动卡
/// </summary>
public sealed class CollectActivityCardAwardConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// After Id come three length-prefixed collections: the Awards list, RealAwards (string keys to
    /// double values) and Cost (int keys to int values). DayLimits comes last.
    /// </summary>
    public CollectActivityCardAwardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // In the two dictionary reads that follow, initial capacity is n0 * 3 / 2 with integer
        // division, so 4 entries reserve 6 slots and 1 entry reserves 1. A repeated key makes
        // Dictionary.Add throw, which aborts construction of the whole row.
        Id = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Awards = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Awards.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RealAwards = new System.Collections.Generic.Dictionary<string, double>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); double _v0;  _v0 = _buf.ReadDouble(); RealAwards.Add(_k0, _v0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(int i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); Cost.Add(_k0, _v0);}}
        // Must stay the final read. It depends on the Cost dictionary having consumed exactly its
        // declared entries.
        DayLimits = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static CollectActivityCardAwardConfig DeserializeCollectActivityCardAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.CollectActivityCardAwardConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// The only field this class hands to Resolve and TranslateText.
    /// </summary>
    public System.Collections.Generic.List<Award_s> Awards { get; private set; }
    /// <summary>
    /// Keys are read with ReadString and values with ReadDouble. This dictionary is never passed to
    /// Resolve, so it holds plain data only.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> RealAwards { get; private set; }
    /// <summary>
    /// Both key and value are ints read in pairs. Insertion follows buffer order, but lookups
    /// should go by key.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> Cost { get; private set; }
    public int DayLimits { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = 1852569374;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves each non-null entry of Awards. RealAwards and Cost contain no beans and are
    /// skipped.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Awards) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Passes the translator to each non-null Awards entry only.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Awards) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Renders both dictionaries and the list through StringUtil.CollectionToString, and scalar
    /// fields by plain concatenation.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Awards:" + Bright.Common.StringUtil.CollectionToString(Awards) + ","
        + "RealAwards:" + Bright.Common.StringUtil.CollectionToString(RealAwards) + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "DayLimits:" + DayLimits + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--集卡活动卡
/// </summary>
public sealed class CollectActivityCardOtherAwardConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads exactly the same layout as CollectActivityCardAwardConfig: Id, the Awards list, the
    /// RealAwards and Cost dictionaries, then DayLimits. The two classes differ only in their type
    /// id, so a layout change to one row type does not carry over to the other.
    /// </summary>
    public CollectActivityCardOtherAwardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Awards = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Awards.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RealAwards = new System.Collections.Generic.Dictionary<string, double>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); double _v0;  _v0 = _buf.ReadDouble(); RealAwards.Add(_k0, _v0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(int i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); Cost.Add(_k0, _v0);}}
        DayLimits = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static CollectActivityCardOtherAwardConfig DeserializeCollectActivityCardOtherAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.CollectActivityCardOtherAwardConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    public System.Collections.Generic.List<Award_s> Awards { get; private set; }
    public System.Collections.Generic.Dictionary<string, double> RealAwards { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> Cost { get; private set; }
    public int DayLimits { get; private set; }
    /// <summary>
    /// A negative constant is valid here. GetTypeId returns it as-is, and only its difference from
    /// the other ids matters.
    /// </summary>
    public const int __ID__ = -517430512;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves each non-null Awards entry. The dictionaries are plain values.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Awards) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Awards) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Same output shape as the sibling class, one comma-terminated pair per field.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Awards:" + Bright.Common.StringUtil.CollectionToString(Awards) + ","
        + "RealAwards:" + Bright.Common.StringUtil.CollectionToString(RealAwards) + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "DayLimits:" + DayLimits + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--水晶屋 - 基础配置表
/// </summary>
public sealed class CrystalHouseBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// This row has no Id field. The first bytes belong to a single Award_s, which
    /// Award_s.DeserializeAward_s consumes in full before MaxStore is read.
    /// </summary>
    public CrystalHouseBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Cost = Award_s.DeserializeAward_s(_buf);
        MaxStore = _buf.ReadInt();
        BroadcastMsg = _buf.ReadString();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static CrystalHouseBaseConfig DeserializeCrystalHouseBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.CrystalHouseBaseConfig(_buf);
    }

    /// <summary>
    /// 派送抽卡花费
    /// </summary>
    public Award_s Cost { get; private set; }
    /// <summary>
    /// 卡池获得奖励后，保底池累计的采珠时能派送最大次数
    /// </summary>
    public int MaxStore { get; private set; }
    /// <summary>
    /// 广播内容
    /// </summary>
    public string BroadcastMsg { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = 423023237;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Cost is the only bean on this row. The ?. operator skips resolution if it is null.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        Cost?.Resolve(_tables);
    }

    /// <summary>
    /// Only Cost receives the translator. BroadcastMsg is not passed through it here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        Cost?.TranslateText(translator);
    }

    /// <summary>
    /// Cost is rendered by its own ToString, and a null Cost concatenates as empty text.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Cost:" + Cost + ","
        + "MaxStore:" + MaxStore + ","
        + "BroadcastMsg:" + BroadcastMsg + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--水晶屋 - 卡池配表
/// </summary>
public sealed class CrystalHousePoolConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads Id, the Reward bean, then Weight, TriggerTimes, Broadcast and Level as four
    /// consecutive ints.
    /// </summary>
    public CrystalHousePoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Reward = Award_s.DeserializeAward_s(_buf);
        // Weight is stored raw. This class does no normalising or summing across rows.
        Weight = _buf.ReadInt();
        TriggerTimes = _buf.ReadInt();
        // Broadcast is kept as an int, not a bool, so any value in the buffer passes through
        // unchanged.
        Broadcast = _buf.ReadInt();
        Level = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static CrystalHousePoolConfig DeserializeCrystalHousePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.CrystalHousePoolConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public Award_s Reward { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 触发次数
    /// </summary>
    public int TriggerTimes { get; private set; }
    /// <summary>
    /// 是否广播 0-不广播 1-广播
    /// </summary>
    public int Broadcast { get; private set; }
    /// <summary>
    /// 等级权重 - 周数映射 用于奖池最大次数考虑
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = 1673527184;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Reward is the only nested bean and is skipped if null.
        Reward?.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        Reward?.TranslateText(translator);
    }

    /// <summary>
    /// Lists all six fields in read order, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Reward:" + Reward + ","
        + "Weight:" + Weight + ","
        + "TriggerTimes:" + TriggerTimes + ","
        + "Broadcast:" + Broadcast + ","
        + "Level:" + Level + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--5.0运营数值修改
/// </summary>
public sealed class DailyActivityAwardConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads Id, ResetType and ActivePointNeed as ints, then a single Award_s.
    /// </summary>
    public DailyActivityAwardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        ResetType = _buf.ReadInt();
        ActivePointNeed = _buf.ReadInt();
        // Here ActivePointAward is an Award_s bean, whereas DailyActivityTaskConfig has an int
        // property with the same name. Code reading both must not mix them up.
        ActivePointAward = Award_s.DeserializeAward_s(_buf);
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DailyActivityAwardConfig DeserializeDailyActivityAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DailyActivityAwardConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 刷新类型 0不刷新 1每日刷新 2每周刷新
    /// </summary>
    public int ResetType { get; private set; }
    /// <summary>
    /// 领取奖励活动点
    /// </summary>
    public int ActivePointNeed { get; private set; }
    /// <summary>
    /// 活动点奖励
    /// </summary>
    public Award_s ActivePointAward { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = -6957953;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Resolves the single award bean if it is present.
        ActivePointAward?.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        ActivePointAward?.TranslateText(translator);
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ResetType:" + ResetType + ","
        + "ActivePointNeed:" + ActivePointNeed + ","
        + "ActivePointAward:" + ActivePointAward + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--5.0运营数值修改
/// </summary>
public sealed class DailyActivityTaskConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The largest layout in the group: two ints, a string-to-int dictionary, three ints, six
    /// strings, a bool, a string, an award list, an int and a bool, in that order. Any change must
    /// keep this exact sequence.
    /// </summary>
    public DailyActivityTaskConfig(Bright.Serialization.ByteBuf _buf) 
    {
        TaskId = _buf.ReadInt();
        TaskType = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaskInfo = new System.Collections.Generic.Dictionary<string, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); TaskInfo.Add(_k0, _v0);}}
        // The TaskInfo dictionary is read just above, between TaskType and this int, with capacity
        // n0 * 3 / 2. A duplicate string key makes Add throw and stops the row.
        ActivePointAward = _buf.ReadInt();
        FinishCnt = _buf.ReadInt();
        ResetType = _buf.ReadInt();
        TaskName = _buf.ReadString();
        TaskDescribe = _buf.ReadString();
        TaskTimeDescribe = _buf.ReadString();
        TaskTypeDescribe = _buf.ReadString();
        TaskLevelDescribe = _buf.ReadString();
        // Read with ReadBool, which consumes a different amount of buffer than the surrounding
        // ReadString calls, so its position matters.
        NeedReddot = _buf.ReadBool();
        Icon = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);TaskAwards = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); TaskAwards.Add(_e0);}}
        // Read only after the TaskAwards list, the element count of which is capped by the
        // buffer's Size, has been fully consumed.
        Gototarget = _buf.ReadInt();
        ShowGoBtn = _buf.ReadBool();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DailyActivityTaskConfig DeserializeDailyActivityTaskConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DailyActivityTaskConfig(_buf);
    }

    /// <summary>
    /// TaskId is the first value read and has no separate Id field alongside it.
    /// </summary>
    public int TaskId { get; private set; }
    /// <summary>
    /// 任务类型
    /// </summary>
    public int TaskType { get; private set; }
    /// <summary>
    /// 任务需完成情况
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> TaskInfo { get; private set; }
    /// <summary>
    /// 完成任务获得活动点
    /// </summary>
    public int ActivePointAward { get; private set; }
    /// <summary>
    /// 每日完成次数上限
    /// </summary>
    public int FinishCnt { get; private set; }
    /// <summary>
    /// 刷新类型 0不刷新 1每日刷新 2每周刷新
    /// </summary>
    public int ResetType { get; private set; }
    /// <summary>
    /// 标题
    /// </summary>
    public string TaskName { get; private set; }
    /// <summary>
    /// These text fields, together with Icon, are stored as read and are not passed to the
    /// translator by TranslateText.
    /// </summary>
    public string TaskDescribe { get; private set; }
    public string TaskTimeDescribe { get; private set; }
    public string TaskTypeDescribe { get; private set; }
    public string TaskLevelDescribe { get; private set; }
    public bool NeedReddot { get; private set; }
    public string Icon { get; private set; }
    /// <summary>
    /// The only bean collection on this row, and so the only field Resolve and TranslateText touch.
    /// </summary>
    public System.Collections.Generic.List<Award_s> TaskAwards { get; private set; }
    public int Gototarget { get; private set; }
    public bool ShowGoBtn { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = 1678391463;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Resolves each non-null TaskAwards entry. TaskInfo holds only strings and ints and is
        // left alone.
        foreach(var _e in TaskAwards) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in TaskAwards) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints all fifteen fields in read order, with TaskInfo and TaskAwards formatted through
    /// StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "TaskId:" + TaskId + ","
        + "TaskType:" + TaskType + ","
        + "TaskInfo:" + Bright.Common.StringUtil.CollectionToString(TaskInfo) + ","
        + "ActivePointAward:" + ActivePointAward + ","
        + "FinishCnt:" + FinishCnt + ","
        + "ResetType:" + ResetType + ","
        + "TaskName:" + TaskName + ","
        + "TaskDescribe:" + TaskDescribe + ","
        + "TaskTimeDescribe:" + TaskTimeDescribe + ","
        + "TaskTypeDescribe:" + TaskTypeDescribe + ","
        + "TaskLevelDescribe:" + TaskLevelDescribe + ","
        + "NeedReddot:" + NeedReddot + ","
        + "Icon:" + Icon + ","
        + "TaskAwards:" + Bright.Common.StringUtil.CollectionToString(TaskAwards) + ","
        + "Gototarget:" + Gototarget + ","
        + "ShowGoBtn:" + ShowGoBtn + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--5.0任务类型表
/// </summary>
public sealed class DailyActivityTaskTypeBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads one int and two strings. There are no collections or beans.
    /// </summary>
    public DailyActivityTaskTypeBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        TypeName = _buf.ReadString();
        TypeDescribe = _buf.ReadString();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DailyActivityTaskTypeBaseConfig DeserializeDailyActivityTaskTypeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DailyActivityTaskTypeBaseConfig(_buf);
    }

    /// <summary>
    /// 类型id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 类型名字
    /// </summary>
    public string TypeName { get; private set; }
    /// <summary>
    /// 类型描述
    /// </summary>
    public string TypeDescribe { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = -2027683662;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty body because the row has no bean fields to resolve. It still matches the Resolve
    /// signature the other rows expose.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty body, so TypeName and TypeDescribe are never passed to the translator.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "TypeName:" + TypeName + ","
        + "TypeDescribe:" + TypeDescribe + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--许愿盒全局表
/// </summary>
public sealed class DrawBoxWishBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads seven consecutive ints, Version through PetMaxGetKey, followed by three strings.
    /// </summary>
    public DrawBoxWishBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Version = _buf.ReadInt();
        OneCost = _buf.ReadInt();
        GoldDayCount = _buf.ReadInt();
        OneGold = _buf.ReadInt();
        DefLikeId = _buf.ReadInt();
        ExpItem = _buf.ReadInt();
        PetMaxGetKey = _buf.ReadInt();
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
        ExchangePetDetial = _buf.ReadString();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DrawBoxWishBaseConfig DeserializeDrawBoxWishBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishBaseConfig(_buf);
    }

    /// <summary>
    /// Stored as read. Nothing in this class compares versions.
    /// </summary>
    public int Version { get; private set; }
    /// <summary>
    /// A single int here. DrawBoxWishDiffCostBaseConfig reads a list of ints in the same position,
    /// so the two layouts are not interchangeable.
    /// </summary>
    public int OneCost { get; private set; }
    public int GoldDayCount { get; private set; }
    /// <summary>
    /// 命中黄金池时的单次伪原石获取值
    /// </summary>
    public int OneGold { get; private set; }
    /// <summary>
    /// 获得心仪精灵 默认的喜爱物id
    /// </summary>
    public int DefLikeId { get; private set; }
    /// <summary>
    /// 转化精灵给予的精灵经验药水
    /// </summary>
    public int ExpItem { get; private set; }
    /// <summary>
    /// 重复获得可兑换精灵的累计抽取上限
    /// </summary>
    public int PetMaxGetKey { get; private set; }
    /// <summary>
    /// 弹框标题
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 文案描述
    /// </summary>
    public string Msg { get; private set; }
    /// <summary>
    /// 加步骤
    /// </summary>
    public string ExchangePetDetial { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = 793628249;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// No bean fields, so there is nothing to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints all ten fields in read order, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Version:" + Version + ","
        + "OneCost:" + OneCost + ","
        + "GoldDayCount:" + GoldDayCount + ","
        + "OneGold:" + OneGold + ","
        + "DefLikeId:" + DefLikeId + ","
        + "ExpItem:" + ExpItem + ","
        + "PetMaxGetKey:" + PetMaxGetKey + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "ExchangePetDetial:" + ExchangePetDetial + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--许愿盒-钻石梯次消耗-全局表
/// </summary>
public sealed class DrawBoxWishDiffCostBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Same order as DrawBoxWishBaseConfig except the second field is a length-prefixed int list
    /// instead of a single int.
    /// </summary>
    public DrawBoxWishDiffCostBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Version = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);OneCost = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); OneCost.Add(_e0);}}
        // The OneCost list is read just above as a capped count followed by that many ints, kept
        // in buffer order. For example, a stored count of 3 followed by 10, 20 and 40 yields
        // OneCost[0] = 10 and OneCost[2] = 40.
        GoldDayCount = _buf.ReadInt();
        OneGold = _buf.ReadInt();
        DefLikeId = _buf.ReadInt();
        ExpItem = _buf.ReadInt();
        PetMaxGetKey = _buf.ReadInt();
        Title = _buf.ReadString();
        Msg = _buf.ReadString();
        ExchangePetDetial = _buf.ReadString();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DrawBoxWishDiffCostBaseConfig DeserializeDrawBoxWishDiffCostBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostBaseConfig(_buf);
    }

    public int Version { get; private set; }
    /// <summary>
    /// An empty list is possible when the stored count is 0, so indexing without checking Count can
    /// throw.
    /// </summary>
    public System.Collections.Generic.List<int> OneCost { get; private set; }
    public int GoldDayCount { get; private set; }
    /// <summary>
    /// 命中黄金池时的单次伪原石获取值
    /// </summary>
    public int OneGold { get; private set; }
    /// <summary>
    /// 获得心仪精灵 默认的喜爱物id
    /// </summary>
    public int DefLikeId { get; private set; }
    /// <summary>
    /// 转化精灵给予的精灵经验药水
    /// </summary>
    public int ExpItem { get; private set; }
    /// <summary>
    /// 重复获得可兑换精灵的累计抽取上限
    /// </summary>
    public int PetMaxGetKey { get; private set; }
    /// <summary>
    /// 弹框标题
    /// </summary>
    public string Title { get; private set; }
    /// <summary>
    /// 文案描述
    /// </summary>
    public string Msg { get; private set; }
    /// <summary>
    /// 加步骤
    /// </summary>
    public string ExchangePetDetial { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = -1088396437;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// No bean fields, and OneCost holds plain ints, so there is nothing to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// OneCost is the only field formatted through StringUtil.CollectionToString. The rest are
    /// concatenated directly.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Version:" + Version + ","
        + "OneCost:" + Bright.Common.StringUtil.CollectionToString(OneCost) + ","
        + "GoldDayCount:" + GoldDayCount + ","
        + "OneGold:" + OneGold + ","
        + "DefLikeId:" + DefLikeId + ","
        + "ExpItem:" + ExpItem + ","
        + "PetMaxGetKey:" + PetMaxGetKey + ","
        + "Title:" + Title + ","
        + "Msg:" + Msg + ","
        + "ExchangePetDetial:" + ExchangePetDetial + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--许愿盒-钻石梯次消耗-黄金池子配置表
/// </summary>
public sealed class DrawBoxWishDiffCostgoldPoolConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads Id and GuaraGold as ints, then PoolList as int-to-int pairs with capacity n0 * 3 / 2.
    /// A repeated key throws.
    /// </summary>
    public DrawBoxWishDiffCostgoldPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        GuaraGold = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);PoolList = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(int i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); PoolList.Add(_k0, _v0);}}
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DrawBoxWishDiffCostgoldPoolConfig DeserializeDrawBoxWishDiffCostgoldPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostgoldPoolConfig(_buf);
    }

    /// <summary>
    /// 子池id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 此子池命中时 保底池increGold单次增加量，保底池继续抽取后 重置为0
    /// </summary>
    public int GuaraGold { get; private set; }
    /// <summary>
    /// 卡池配置
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> PoolList { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = 1516268758;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// PoolList contains only ints, so this row has nothing to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// PoolList is formatted through StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "GuaraGold:" + GuaraGold + ","
        + "PoolList:" + Bright.Common.StringUtil.CollectionToString(PoolList) + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--许愿盒-钻石梯次消耗-希望池子配置表
/// </summary>
public sealed class DrawBoxWishDiffCostHopePoolConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads Id, a single Award_s bean, then Store. The bean consumes its own bytes before Store is
    /// read.
    /// </summary>
    public DrawBoxWishDiffCostHopePoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Goods = Award_s.DeserializeAward_s(_buf);
        Store = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DrawBoxWishDiffCostHopePoolConfig DeserializeDrawBoxWishDiffCostHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostHopePoolConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 道具
    /// </summary>
    public Award_s Goods { get; private set; }
    /// <summary>
    /// 下次命中必中的阈值
    /// </summary>
    public int Store { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = -1271903534;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Goods is a bean here and is resolved if it is non-null.
        Goods?.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Passes the translator to the Goods bean if it is present.
        Goods?.TranslateText(translator);
    }

    /// <summary>
    /// Goods renders through its own ToString, and Store prints as a plain int.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Goods:" + Goods + ","
        + "Store:" + Store + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--许愿盒-钻石梯次消耗-鸿运当头子池配置表
/// </summary>
public sealed class DrawBoxWishDiffCostKeyPoolConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Same layout as DrawBoxWishDiffCostgoldPoolConfig, with GuaraCount in place of GuaraGold and
    /// an int-to-int PoolList dictionary in which a duplicate key throws.
    /// </summary>
    public DrawBoxWishDiffCostKeyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        GuaraCount = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);PoolList = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(int i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); PoolList.Add(_k0, _v0);}}
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DrawBoxWishDiffCostKeyPoolConfig DeserializeDrawBoxWishDiffCostKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostKeyPoolConfig(_buf);
    }

    /// <summary>
    /// 子池id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 此子池命中时 保底池increKey单次增加量，保底池继续抽取后 重置为0
    /// </summary>
    public int GuaraCount { get; private set; }
    /// <summary>
    /// 卡池配置
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> PoolList { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = 1700749637;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Only ints are stored, so there is nothing to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Lists Id, GuaraCount and PoolList, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "GuaraCount:" + GuaraCount + ","
        + "PoolList:" + Bright.Common.StringUtil.CollectionToString(PoolList) + ","
        + "}";
    }
}

}

namespace cfg.Active
{
/// <summary>
/// Active表--许愿盒-钻石梯次消耗-兑换商店逻辑定义
/// </summary>
public sealed class DrawBoxWishDiffCostRedeemMartConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads three ints, the Price award list, Goods as an int, Reset as a string, Limit, Desc and
    /// Tag.
    /// </summary>
    public DrawBoxWishDiffCostRedeemMartConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        RechargeID = _buf.ReadInt();
        // Kept as the raw int. This class does not check it against the values listed in the
        // property comment.
        Type = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Price = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Price.Add(_e0);}}
        // Goods is an int on this row, unlike the Award_s Goods on other rows, so Resolve does not
        // touch it.
        Goods = _buf.ReadInt();
        // Stored as the unparsed string. Any restriction on allowed values is not checked by this
        // constructor.
        Reset = _buf.ReadString();
        Limit = _buf.ReadInt();
        Desc = _buf.ReadString();
        Tag = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that only forwards to the constructor.
    /// </summary>
    public static DrawBoxWishDiffCostRedeemMartConfig DeserializeDrawBoxWishDiffCostRedeemMartConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishDiffCostRedeemMartConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 当期永久有效的对应充值id
    /// </summary>
    public int RechargeID { get; private set; }
    /// <summary>
    /// 兑换类型
    /// 1 - 无限兑换 - 可以是自带无限购买的 或者 永久次数的无限购买
    /// 2 - 开服兑换 - 开服后，配置的兑换次数一并可以调整
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 价格
    /// </summary>
    public System.Collections.Generic.List<Award_s> Price { get; private set; }
    /// <summary>
    /// 货品
    /// </summary>
    public int Goods { get; private set; }
    /// <summary>
    /// 刷新时间配置 - 为了避免策划配错。只允许 每天刷新 或者 永久刷新
    /// </summary>
    public string Reset { get; private set; }
    /// <summary>
    /// 购买次数上限
    /// </summary>
    public int Limit { get; private set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string Desc { get; private set; }
    /// <summary>
    /// 性价比标
    /// </summary>
    public int Tag { get; private set; }
    /// <summary>
    /// Constant type id for this row class, returned unchanged by GetTypeId.
    /// </summary>
    public const int __ID__ = -1726843796;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves each non-null Price award. Goods and the other scalar fields stay as read.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Price) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Only Price entries receive the translator, and Desc is not passed through it here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Price) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints all nine fields in read order, with Price formatted through
    /// StringUtil.CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "RechargeID:" + RechargeID + ","
        + "Type:" + Type + ","
        + "Price:" + Bright.Common.StringUtil.CollectionToString(Price) + ","
        + "Goods:" + Goods + ","
        + "Reset:" + Reset + ","
        + "Limit:" + Limit + ","
        + "Desc:" + Desc + ","
        + "Tag:" + Tag + ","
        + "}";
    }
}

}
