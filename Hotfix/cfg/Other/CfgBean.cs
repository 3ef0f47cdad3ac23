/*
 * Defines sealed configuration record types. Each type is built by reading its fields in one fixed
 * order from a Bright ByteBuf, either through its constructor or through the matching static
 * Deserialize method that wraps it. Nested Award_s and MapPoint_s values are read inline by their
 * own static Deserialize methods, and lists and dictionaries are read as a size followed by that
 * many elements. After construction, Resolve and TranslateText pass the table dictionary or the
 * translator down to those nested values, and ToString prints each field as a "Name:value," pair.
 * Every property has a private setter, so its value can only come from the buffer.
 */
namespace cfg.Other
{
/// <summary>
/// 秘境配置表
/// </summary>
public sealed class DungeonEnterConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId. It belongs to the class and does not depend on anything read
    /// from the buffer.
    /// </summary>
    public const int __ID__ = 1703141630;
    /// <summary>
    /// Reads every field in declaration order. Each read advances the buffer, so this sequence must
    /// match the layout the data was written with. Inserting, removing or reordering one read
    /// shifts every later field. Each list reads its count with ReadSize and caps it with Math.Min
    /// against _buf.Size. For example, a count of 1000 with a Size of 12 gives a capacity of 12 and
    /// at most 12 elements read.
    /// </summary>
    public DungeonEnterConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        OpenLevel = _buf.ReadInt();
        MinRole = _buf.ReadInt();
        MaxRole = _buf.ReadInt();
        // Type is read as a string between int fields. Changing a property's type changes which
        // read runs and so changes the expected layout.
        Type = _buf.ReadString();
        Times = _buf.ReadInt();
        Vtimes = _buf.ReadInt();
        BuyLimit = _buf.ReadInt();
        BoosImage = _buf.ReadInt();
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);EnterCost = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);EnterCost.Add(_e0);}}
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);Reward.Add(_e0);}}
        // Desc is read last, after the EnterCost and Reward lists, so both lists must be fully
        // consumed before this string is reached.
        Desc = _buf.ReadString();
    }

    /// <summary>
    /// Returns exactly what the constructor builds. It gives this type the same
    /// Deserialize&lt;Name&gt; entry point that the nested Award_s values use.
    /// </summary>
    public static DungeonEnterConfig DeserializeDungeonEnterConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.DungeonEnterConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 副本名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 开放等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 最小参加人数
    /// </summary>
    public int MinRole { get; private set; }
    /// <summary>
    /// 最大参加人数
    /// </summary>
    public int MaxRole { get; private set; }
    /// <summary>
    /// 副本类型
    /// </summary>
    public string Type { get; private set; }
    /// <summary>
    /// 每日免费次数
    /// </summary>
    public int Times { get; private set; }
    /// <summary>
    /// VIP增加副本次数
    /// </summary>
    public int Vtimes { get; private set; }
    /// <summary>
    /// 购买上限
    /// </summary>
    public int BuyLimit { get; private set; }
    /// <summary>
    /// 伙伴保留形象
    /// </summary>
    public int BoosImage { get; private set; }
    /// <summary>
    /// 所在地图
    /// </summary>
    public int Mapid { get; private set; }
    /// <summary>
    /// 所在楼层
    /// </summary>
    public int Floor { get; private set; }
    /// <summary>
    /// X轴
    /// </summary>
    public int X { get; private set; }
    /// <summary>
    /// Y轴
    /// </summary>
    public int Y { get; private set; }
    /// <summary>
    /// 进入消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> EnterCost { get; private set; }
    /// <summary>
    /// 副本奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> Reward { get; private set; }
    /// <summary>
    /// 说明
    /// </summary>
    public string Desc { get; private set; }
    /// <summary>
    /// Returns the class constant __ID__ for every instance.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Passes the tables to each Award_s in EnterCost and then in Reward. The ?. skips null
    /// elements, and an empty list makes no calls. The constructor assigns both lists, so the loops
    /// always have a list to iterate.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in EnterCost) { _e?.Resolve(_tables); }
        foreach(var _e in Reward) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Hands the translator only to the nested awards. Name, Type and Desc are left as read.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in EnterCost) { _e?.TranslateText(translator); }
        foreach(var _e in Reward) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Each field, including the last, is followed by a comma before the closing brace. Lists are
    /// formatted through StringUtil.CollectionToString rather than List.ToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "OpenLevel:" + OpenLevel + ","
        + "MinRole:" + MinRole + ","
        + "MaxRole:" + MaxRole + ","
        + "Type:" + Type + ","
        + "Times:" + Times + ","
        + "Vtimes:" + Vtimes + ","
        + "BuyLimit:" + BuyLimit + ","
        + "BoosImage:" + BoosImage + ","
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "EnterCost:" + Bright.Common.StringUtil.CollectionToString(EnterCost) + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}

/// <summary>
/// 公会扩展表
/// </summary>
public sealed class FamilyExpandConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = 161752030;
    /// <summary>
    /// Reads Id, Maxnum and then the Cost list, in that order. The list count is capped by
    /// _buf.Size the same way as in the other configs.
    /// </summary>
    public FamilyExpandConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Maxnum must be read before the Cost list that follows, because the list's size prefix
        // comes after it in the buffer.
        Maxnum = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);Cost.Add(_e0);}}
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static FamilyExpandConfig DeserializeFamilyExpandConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.FamilyExpandConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 公会人数上限
    /// </summary>
    public int Maxnum { get; private set; }
    /// <summary>
    /// 扩充消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Only Cost holds nested values, so it is the only field resolved. Null elements are skipped.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Passes the translator to each Cost element and skips null entries.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints Id, Maxnum and the Cost list, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Maxnum:" + Maxnum + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "}";
    }
}

/// <summary>
/// 商品基础信息
/// </summary>
public sealed class FlashBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = -1097647515;
    /// <summary>
    /// Reads just two ints, in this order. There are no lists or nested values.
    /// </summary>
    public FlashBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        FlashSaleVersion = _buf.ReadInt();
        FlashLimitVersion = _buf.ReadInt();
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static FlashBaseConfig DeserializeFlashBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.FlashBaseConfig(_buf);
    }

    /// <summary>
    /// 商品表版本
    /// </summary>
    public int FlashSaleVersion { get; private set; }
    /// <summary>
    /// 限时活动表版本
    /// </summary>
    public int FlashLimitVersion { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has no body because this type holds no nested values to resolve.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Has no body because this type holds no nested values to translate.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// With FlashSaleVersion 3 and FlashLimitVersion 7, this yields "{
    /// FlashSaleVersion:3,FlashLimitVersion:7,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "FlashSaleVersion:" + FlashSaleVersion + ","
        + "FlashLimitVersion:" + FlashLimitVersion + ","
        + "}";
    }
}

/// <summary>
/// 限时活动
/// </summary>
public sealed class FlashLimitConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = -2113504213;
    /// <summary>
    /// Reads Id, then the Items list, then seven ints. The list sits between Id and the price
    /// fields, so its size prefix and elements must be fully consumed before BuyType is read.
    /// </summary>
    public FlashLimitConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Items = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);Items.Add(_e0);}}
        // Read right after the last Items element. BuyType and BuyId come first, followed by the
        // two prices.
        BuyType = _buf.ReadInt();
        BuyId = _buf.ReadInt();
        OrgPrice = _buf.ReadInt();
        NowPrice = _buf.ReadInt();
        Limit = _buf.ReadInt();
        // StartTime and LastTime are both read as ints. Any conversion of these values happens
        // outside this type.
        StartTime = _buf.ReadInt();
        LastTime = _buf.ReadInt();
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static FlashLimitConfig DeserializeFlashLimitConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.FlashLimitConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 商品内容
    /// </summary>
    public System.Collections.Generic.List<Award_s> Items { get; private set; }
    /// <summary>
    /// 消耗类型
    /// </summary>
    public int BuyType { get; private set; }
    /// <summary>
    /// 消耗ID
    /// </summary>
    public int BuyId { get; private set; }
    /// <summary>
    /// 原价
    /// </summary>
    public int OrgPrice { get; private set; }
    /// <summary>
    /// 现价
    /// </summary>
    public int NowPrice { get; private set; }
    /// <summary>
    /// 限制数量
    /// </summary>
    public int Limit { get; private set; }
    /// <summary>
    /// 开始时间
    /// </summary>
    public int StartTime { get; private set; }
    /// <summary>
    /// 持续时间
    /// </summary>
    public int LastTime { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves each Items element and skips null entries. The int fields need no resolving.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Items) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Passes the translator to each Items element only.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Items) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints Items through CollectionToString and the other fields directly, each followed by a
    /// comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Items:" + Bright.Common.StringUtil.CollectionToString(Items) + ","
        + "BuyType:" + BuyType + ","
        + "BuyId:" + BuyId + ","
        + "OrgPrice:" + OrgPrice + ","
        + "NowPrice:" + NowPrice + ","
        + "Limit:" + Limit + ","
        + "StartTime:" + StartTime + ","
        + "LastTime:" + LastTime + ","
        + "}";
    }
}

/// <summary>
/// 特权商品表
/// </summary>
public sealed class FlashSaleConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = 541819739;
    /// <summary>
    /// Uses the same field order and types as FlashLimitConfig: Id, the Items list, then seven
    /// ints. A change to one layout does not change the other.
    /// </summary>
    public FlashSaleConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Items = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);Items.Add(_e0);}}
        BuyType = _buf.ReadInt();
        BuyId = _buf.ReadInt();
        OrgPrice = _buf.ReadInt();
        NowPrice = _buf.ReadInt();
        Limit = _buf.ReadInt();
        StartTime = _buf.ReadInt();
        LastTime = _buf.ReadInt();
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static FlashSaleConfig DeserializeFlashSaleConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.FlashSaleConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 商品内容
    /// </summary>
    public System.Collections.Generic.List<Award_s> Items { get; private set; }
    /// <summary>
    /// 消耗类型
    /// </summary>
    public int BuyType { get; private set; }
    /// <summary>
    /// 消耗ID
    /// </summary>
    public int BuyId { get; private set; }
    /// <summary>
    /// 原价
    /// </summary>
    public int OrgPrice { get; private set; }
    /// <summary>
    /// 现价
    /// </summary>
    public int NowPrice { get; private set; }
    /// <summary>
    /// 限制数量
    /// </summary>
    public int Limit { get; private set; }
    /// <summary>
    /// 开始时间
    /// </summary>
    public int StartTime { get; private set; }
    /// <summary>
    /// 持续时间
    /// </summary>
    public int LastTime { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves each Items element and skips null entries.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Items) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Passes the translator to each Items element only.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Items) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints Items through CollectionToString and the other fields directly, each followed by a
    /// comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Items:" + Bright.Common.StringUtil.CollectionToString(Items) + ","
        + "BuyType:" + BuyType + ","
        + "BuyId:" + BuyId + ","
        + "OrgPrice:" + OrgPrice + ","
        + "NowPrice:" + NowPrice + ","
        + "Limit:" + Limit + ","
        + "StartTime:" + StartTime + ","
        + "LastTime:" + LastTime + ","
        + "}";
    }
}

/// <summary>
/// 聊天框颜色
/// </summary>
public sealed class FrameColorConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = -571971530;
    /// <summary>
    /// Reads ID, then two byte lists. Each element is a single ReadByte, and each count is capped
    /// by _buf.Size before the loop runs.
    /// </summary>
    public FrameColorConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Both color lists follow this ID, FontColor first and OutlineColor second. Swapping the
        // two reads would swap the two colors.
        ID = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);FontColor = new System.Collections.Generic.List<byte>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { byte _e0;  _e0 = _buf.ReadByte();FontColor.Add(_e0);}}
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);OutlineColor = new System.Collections.Generic.List<byte>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { byte _e0;  _e0 = _buf.ReadByte();OutlineColor.Add(_e0);}}
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static FrameColorConfig DeserializeFrameColorConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.FrameColorConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; private set; }
    /// <summary>
    /// 字体色
    /// </summary>
    public System.Collections.Generic.List<byte> FontColor { get; private set; }
    /// <summary>
    /// 描边色
    /// </summary>
    public System.Collections.Generic.List<byte> OutlineColor { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has no body because byte lists hold no nested values.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Has no body because there are no nested values to translate.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints both byte lists through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "FontColor:" + Bright.Common.StringUtil.CollectionToString(FontColor) + ","
        + "OutlineColor:" + Bright.Common.StringUtil.CollectionToString(OutlineColor) + ","
        + "}";
    }
}

/// <summary>
/// 地图寻路
/// </summary>
public sealed class GeneralPointPathConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = 516258893;
    /// <summary>
    /// Reads Id, a nested MapPoint_s, PathID, and then a dictionary of int pairs.
    /// </summary>
    public GeneralPointPathConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // MapPoint_s reads its own fields here, inline. PathID is read only after that nested
        // value has consumed its part of the buffer.
        GeneralPoint = MapPoint_s.DeserializeMapPoint_s(_buf);
        // The PriorityPathID dictionary that follows reads n0 pairs, each a key int and then a
        // value int. Its capacity is n0 * 3 / 2, so 4 pairs give 6. Dictionary.Add throws
        // ArgumentException on a repeated key, so duplicate keys in the data abort construction.
        PathID = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);PriorityPathID = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(int i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); PriorityPathID.Add(_k0, _v0);}}
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static GeneralPointPathConfig DeserializeGeneralPointPathConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.GeneralPointPathConfig(_buf);
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 数据key
    /// </summary>
    public cfg.Other.MapPoint_s GeneralPoint { get; private set; }
    /// <summary>
    /// 坐标点指向路径
    /// </summary>
    public int PathID { get; private set; }
    /// <summary>
    /// 方向含义： 0=向上;1=向右;2=向下;3=向左;4=向右上;5=向右下;6=向左下;7=向左上 
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> PriorityPathID { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Only GeneralPoint is a nested value. The ?. skips the call if it is null.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        GeneralPoint?.Resolve(_tables);
    }

    /// <summary>
    /// Passes the translator to GeneralPoint only. The ?. guards against null.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        GeneralPoint?.TranslateText(translator);
    }

    /// <summary>
    /// GeneralPoint prints through its own ToString, and the dictionary prints through
    /// CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "GeneralPoint:" + GeneralPoint + ","
        + "PathID:" + PathID + ","
        + "PriorityPathID:" + Bright.Common.StringUtil.CollectionToString(PriorityPathID) + ","
        + "}";
    }
}

/// <summary>
/// 全局配置
/// </summary>
public sealed class GlobConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = 1846911160;
    /// <summary>
    /// Reads seventeen values in one fixed sequence: scalars, two Award_s lists, two int lists, an
    /// int-to-int dictionary and an int-to-bool dictionary. Each collection is a size prefix
    /// followed by its elements, capped by _buf.Size. Each dictionary rejects duplicate keys
    /// through Add.
    /// </summary>
    public GlobConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // M2bRadio and RiskLevel come first, before the two Award_s lists ChangNameMoney and
        // ChangNameItem.
        M2bRadio = _buf.ReadInt();
        RiskLevel = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);ChangNameMoney = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);ChangNameMoney.Add(_e0);}}
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);ChangNameItem = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);ChangNameItem.Add(_e0);}}
        // Read with ReadLong. This is the only long in this file, so it must not be changed to
        // ReadInt without changing the data layout too.
        PetExpPoolLimit = _buf.ReadLong();
        PetExpPoolRate = _buf.ReadInt();
        GmsvLimitLogin = _buf.ReadInt();
        // The HealinjuryCostLv int list follows this value, and SafeErrCount is read after it.
        HealInjuryFreeLv = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);HealinjuryCostLv = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();HealinjuryCostLv.Add(_e0);}}
        // The WildEmbrace dictionary follows this value. It reads pairs of key and value ints,
        // with capacity n0 * 3 / 2.
        SafeErrCount = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);WildEmbrace = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(int i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); WildEmbrace.Add(_k0, _v0);}}
        TradeItemLimit = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);EncounterRandom = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt();EncounterRandom.Add(_e0);}}
        EncounterFixsec = _buf.ReadInt();
        // The NpcShopUnGoldItem dictionary follows this value. Its keys are read with ReadInt and
        // its values with ReadBool.
        NotCaptuerJobFixes = _buf.ReadInt();
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);NpcShopUnGoldItem = new System.Collections.Generic.Dictionary<int, bool>(n0 * 3 / 2);for(int i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); bool _v0;  _v0 = _buf.ReadBool(); NpcShopUnGoldItem.Add(_k0, _v0);}}
        // Read last, after the bool dictionary.
        StreetSearchRadius = _buf.ReadInt();
    }

    public static GlobConfig DeserializeGlobConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.GlobConfig(_buf);
    }

    /// <summary>
    /// The properties are declared in the same order the constructor reads them.
    /// </summary>
    public int M2bRadio { get; private set; }
    public int RiskLevel { get; private set; }
    public System.Collections.Generic.List<Award_s> ChangNameMoney { get; private set; }
    public System.Collections.Generic.List<Award_s> ChangNameItem { get; private set; }
    /// <summary>
    /// The only 64-bit property here. It is filled by ReadLong.
    /// </summary>
    public long PetExpPoolLimit { get; private set; }
    public int PetExpPoolRate { get; private set; }
    public int GmsvLimitLogin { get; private set; }
    public int HealInjuryFreeLv { get; private set; }
    public System.Collections.Generic.List<int> HealinjuryCostLv { get; private set; }
    public int SafeErrCount { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> WildEmbrace { get; private set; }
    public int TradeItemLimit { get; private set; }
    public System.Collections.Generic.List<int> EncounterRandom { get; private set; }
    public int EncounterFixsec { get; private set; }
    public int NotCaptuerJobFixes { get; private set; }
    public System.Collections.Generic.Dictionary<int, bool> NpcShopUnGoldItem { get; private set; }
    public int StreetSearchRadius { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Only the two Award_s lists hold nested values. The int lists and dictionaries are not
    /// touched.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in ChangNameMoney) { _e?.Resolve(_tables); }
        foreach(var _e in ChangNameItem) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Passes the translator to the two Award_s lists only.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in ChangNameMoney) { _e?.TranslateText(translator); }
        foreach(var _e in ChangNameItem) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints lists and dictionaries through CollectionToString and scalars directly, each followed
    /// by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "M2bRadio:" + M2bRadio + ","
        + "RiskLevel:" + RiskLevel + ","
        + "ChangNameMoney:" + Bright.Common.StringUtil.CollectionToString(ChangNameMoney) + ","
        + "ChangNameItem:" + Bright.Common.StringUtil.CollectionToString(ChangNameItem) + ","
        + "PetExpPoolLimit:" + PetExpPoolLimit + ","
        + "PetExpPoolRate:" + PetExpPoolRate + ","
        + "GmsvLimitLogin:" + GmsvLimitLogin + ","
        + "HealInjuryFreeLv:" + HealInjuryFreeLv + ","
        + "HealinjuryCostLv:" + Bright.Common.StringUtil.CollectionToString(HealinjuryCostLv) + ","
        + "SafeErrCount:" + SafeErrCount + ","
        + "WildEmbrace:" + Bright.Common.StringUtil.CollectionToString(WildEmbrace) + ","
        + "TradeItemLimit:" + TradeItemLimit + ","
        + "EncounterRandom:" + Bright.Common.StringUtil.CollectionToString(EncounterRandom) + ","
        + "EncounterFixsec:" + EncounterFixsec + ","
        + "NotCaptuerJobFixes:" + NotCaptuerJobFixes + ","
        + "NpcShopUnGoldItem:" + Bright.Common.StringUtil.CollectionToString(NpcShopUnGoldItem) + ","
        + "StreetSearchRadius:" + StreetSearchRadius + ","
        + "}";
    }
}

/// <summary>
/// 头像框配置
/// </summary>
public sealed class HaloConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = 2071709820;
    /// <summary>
    /// Reads Id, AttachType, IsFront and then both offsets. No collections are read.
    /// </summary>
    public HaloConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        AttachType = _buf.ReadInt();
        // Here IsFront is read third, between AttachType and the offsets. HeaddressFrameConfig
        // reads it last, so the two layouts differ even though they share these names.
        IsFront = _buf.ReadBool();
        AttachOffsetX = _buf.ReadInt();
        AttachOffsetY = _buf.ReadInt();
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static HaloConfig DeserializeHaloConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.HaloConfig(_buf);
    }

    public int Id { get; private set; }
    public int AttachType { get; private set; }
    public bool IsFront { get; private set; }
    public int AttachOffsetX { get; private set; }
    public int AttachOffsetY { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has no body because this type holds no nested values.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// IsFront prints as True or False through bool's ToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "AttachType:" + AttachType + ","
        + "IsFront:" + IsFront + ","
        + "AttachOffsetX:" + AttachOffsetX + ","
        + "AttachOffsetY:" + AttachOffsetY + ","
        + "}";
    }
}

/// <summary>
/// 头饰框
/// </summary>
public sealed class HeaddressFrameConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = -1494385002;
    /// <summary>
    /// Reads eleven values: Id, three ints, two strings, three ints, and IsFront as the final bool.
    /// </summary>
    public HeaddressFrameConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Grano = _buf.ReadInt();
        Time = _buf.ReadInt();
        Icon = _buf.ReadInt();
        // Name and Memo are the only strings, read back to back with ReadString.
        Name = _buf.ReadString();
        Memo = _buf.ReadString();
        PointType = _buf.ReadInt();
        AttachType = _buf.ReadInt();
        AttachOffsetX = _buf.ReadInt();
        AttachOffsetY = _buf.ReadInt();
        // IsFront is the final read here, after both offsets.
        IsFront = _buf.ReadBool();
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static HeaddressFrameConfig DeserializeHeaddressFrameConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.HeaddressFrameConfig(_buf);
    }

    public int Id { get; private set; }
    public int Grano { get; private set; }
    public int Time { get; private set; }
    /// <summary>
    /// 头饰
    /// </summary>
    public int Icon { get; private set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 说明
    /// </summary>
    public string Memo { get; private set; }
    /// <summary>
    /// 渲染时的锚点类型
    /// </summary>
    public int PointType { get; private set; }
    /// <summary>
    /// 渲染到角色身上绑定在哪里
    /// </summary>
    public int AttachType { get; private set; }
    /// <summary>
    /// 角色身上偏移量x
    /// </summary>
    public int AttachOffsetX { get; private set; }
    /// <summary>
    /// 角色身上偏移量y
    /// </summary>
    public int AttachOffsetY { get; private set; }
    /// <summary>
    /// 是否在前
    /// </summary>
    public bool IsFront { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has no body because this type holds no nested values.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Has no body, so Name and Memo are not passed to any translator.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints every field in read order, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Grano:" + Grano + ","
        + "Time:" + Time + ","
        + "Icon:" + Icon + ","
        + "Name:" + Name + ","
        + "Memo:" + Memo + ","
        + "PointType:" + PointType + ","
        + "AttachType:" + AttachType + ","
        + "AttachOffsetX:" + AttachOffsetX + ","
        + "AttachOffsetY:" + AttachOffsetY + ","
        + "IsFront:" + IsFront + ","
        + "}";
    }
}

/// <summary>
/// 外形框
/// </summary>
public sealed class ModelChangeFrameConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant returned by GetTypeId, fixed for this class.
    /// </summary>
    public const int __ID__ = 1345433076;
    /// <summary>
    /// Reads only two Award_s lists, CostMJ and then CostMB. There is no Id field. Each count is
    /// capped by _buf.Size before its elements are read.
    /// </summary>
    public ModelChangeFrameConfig(Bright.Serialization.ByteBuf _buf) 
    {
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CostMJ = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);CostMJ.Add(_e0);}}
        { int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CostMB = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);CostMB.Add(_e0);}}
    }

    /// <summary>
    /// Returns exactly what the constructor builds.
    /// </summary>
    public static ModelChangeFrameConfig DeserializeModelChangeFrameConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.ModelChangeFrameConfig(_buf);
    }

    /// <summary>
    /// 变身卡
    /// </summary>
    public System.Collections.Generic.List<Award_s> CostMJ { get; private set; }
    /// <summary>
    /// 包包
    /// </summary>
    public System.Collections.Generic.List<Award_s> CostMB { get; private set; }
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves the CostMJ elements and then the CostMB elements, skipping null entries.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in CostMJ) { _e?.Resolve(_tables); }
        foreach(var _e in CostMB) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Passes the translator to both lists, in the same order as Resolve.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in CostMJ) { _e?.TranslateText(translator); }
        foreach(var _e in CostMB) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Prints both lists through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "CostMJ:" + Bright.Common.StringUtil.CollectionToString(CostMJ) + ","
        + "CostMB:" + Bright.Common.StringUtil.CollectionToString(CostMB) + ","
        + "}";
    }
}
}
