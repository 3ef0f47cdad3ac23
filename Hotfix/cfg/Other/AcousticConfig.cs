/*
 * Reads one row from a ByteBuf in this order: three ints, a list of Award_s entries and a string.
 * Unlike the flat rows, it passes Resolve and TranslateText on to each SendCost entry and skips
 * null entries, so the nested awards are linked and translated together with the table.
 */
namespace cfg.Other
{
/// <summary>
/// 隔空对话
/// </summary>
public sealed class AcousticConfig : Bright.Config.BeanBase 
{
    public AcousticConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        ItemId = _buf.ReadInt();
        LongTime = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);SendCost = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); SendCost.Add(_e);}}
        // BgName is read after the SendCost list, so the list count and each Award_s must consume
        // exactly their own bytes for this string to line up.
        BgName = _buf.ReadString();
    }

    public static AcousticConfig DeserializeAcousticConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.AcousticConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 物品
    /// </summary>
    public int ItemId { get; private set; }
    /// <summary>
    /// 时长
    /// </summary>
    public int LongTime { get; private set; }
    /// <summary>
    /// 发送1次的消费;  DefaultValue="@"
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> SendCost { get; private set; }
    /// <summary>
    /// 背景图名字
    /// </summary>
    public string BgName { get; private set; }
    

    public const int __ID__ = 1616954563;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Null entries are skipped by ?., and SendCost itself is never null after construction,
        // because the constructor assigns a new list unconditionally.
        foreach(var _e in SendCost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in SendCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ItemId:" + ItemId + ","
        + "LongTime:" + LongTime + ","
        + "SendCost:" + Bright.Common.StringUtil.CollectionToString(SendCost) + ","
        + "BgName:" + BgName + ","
        + "}";
    }
}
}
