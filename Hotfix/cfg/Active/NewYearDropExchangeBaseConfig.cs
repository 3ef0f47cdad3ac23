/*
 * Deserializes one row of base settings for a New Year drop-exchange activity from a Bright
 * ByteBuf. It reads four integers and then three lists of Award_s rewards, in a fixed order that
 * must match how the data was written. After construction, Resolve and TranslateText walk the
 * three lists and forward to each award, and ToString prints every field for debugging.
 */
namespace cfg.Active
{
public sealed class NewYearDropExchangeBaseConfig :  Bright.Config.BeanBase 
{
    public NewYearDropExchangeBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Level = _buf.ReadInt();
        BattleDropPro = _buf.ReadInt();
        DayExchangeLimit = _buf.ReadInt();
        // Each list below first reads a count and clamps it to the buffer's Size. A corrupt count
        // such as 100000 with a Size of 40 therefore only preallocates 40 slots and loops 40
        // times. Each element is then read by Award_s.DeserializeAward_s.
        FreeExchangeCnt = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CostExchangeFree = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);  CostExchangeFree.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);CostExchangeMagic = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);  CostExchangeMagic.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);GetsExchange = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf);  GetsExchange.Add(_e0);}}
    }

    /// <summary>
    /// Static factory used by table loaders; it only passes the buffer to the constructor.
    /// </summary>
    public static NewYearDropExchangeBaseConfig DeserializeNewYearDropExchangeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.NewYearDropExchangeBaseConfig(_buf);
    }

    /// <summary>
    /// 消耗免费物品兑换最大等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 战斗额外掉落万分比
    /// </summary>
    public int BattleDropPro { get; private set; }
    /// <summary>
    /// 每日兑换次数限制
    /// </summary>
    public int DayExchangeLimit { get; private set; }
    /// <summary>
    /// 免费兑换次数
    /// </summary>
    public int FreeExchangeCnt { get; private set; }
    /// <summary>
    /// 免费兑换
    /// </summary>
    public System.Collections.Generic.List<Award_s> CostExchangeFree { get; private set; }
    /// <summary>
    /// 魔法兑换
    /// </summary>
    public System.Collections.Generic.List<Award_s> CostExchangeMagic { get; private set; }
    /// <summary>
    /// 兑换奖励
    /// </summary>
    public System.Collections.Generic.List<Award_s> GetsExchange { get; private set; }
    /// <summary>
    /// Fixed type id returned by GetTypeId to identify this bean type.
    /// </summary>
    public const int __ID__ =  -1442595142;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Passes the loaded tables to every award in all three lists so their references can be looked
    /// up. Null elements are skipped, while the lists themselves are always assigned by the
    /// constructor.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in CostExchangeFree) { _e?.Resolve(_tables); }
        foreach(var _e in CostExchangeMagic) { _e?.Resolve(_tables); }
        foreach(var _e in GetsExchange) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in CostExchangeFree) { _e?.TranslateText(translator); }
        foreach(var _e in CostExchangeMagic) { _e?.TranslateText(translator); }
        foreach(var _e in GetsExchange) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Debug text with each field followed by a comma, including the last one.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Level:" + Level + ","
        + "BattleDropPro:" + BattleDropPro + ","
        + "DayExchangeLimit:" + DayExchangeLimit + ","
        + "FreeExchangeCnt:" + FreeExchangeCnt + ","
        + "CostExchangeFree:" + Bright.Common.StringUtil.CollectionToString(CostExchangeFree) + ","
        + "CostExchangeMagic:" + Bright.Common.StringUtil.CollectionToString(CostExchangeMagic) + ","
        + "GetsExchange:" + Bright.Common.StringUtil.CollectionToString(GetsExchange) + ","
        + "}";
    }
}
}
