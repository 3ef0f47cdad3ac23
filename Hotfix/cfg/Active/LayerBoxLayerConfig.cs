/*
 * Decodes one layer row: Id, Next, a Reward list of Award_s, SafetyCount, and a Rate list of ints.
 * Only Reward holds nested objects, so Resolve and TranslateText touch nothing else.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class LayerBoxLayerConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1749575183;
    /// <summary>
    /// Reads run in declaration order. SafetyCount lies between the two lists, so it is valid only
    /// if the Reward list length matched the data.
    /// </summary>
    public LayerBoxLayerConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Next = _buf.ReadInt();
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { Award_s _e2;  _e2 = Award_s.DeserializeAward_s(_buf); Reward.Add(_e2);}}
        // Rate is the final field. Its element count is capped at the buffer's Size like the other
        // lists, and its entries are plain ints read in stream order.
        SafetyCount = _buf.ReadInt();
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);Rate = new System.Collections.Generic.List<int>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { int _e3;  _e3 = _buf.ReadInt(); Rate.Add(_e3);}}
    }

    public static LayerBoxLayerConfig DeserializeLayerBoxLayerConfig(ByteBuf _buf)
    {
        return new cfg.Active.LayerBoxLayerConfig(_buf);
    }

    public int Id { get; private set; }
    public int Next { get; private set; }
    public System.Collections.Generic.List<Award_s> Reward { get; private set; }
    public int SafetyCount { get; private set; }
    public System.Collections.Generic.List<int> Rate { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Rate and the scalar fields need no resolving; only non-null Reward entries get the table
    /// map.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Reward) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Reward) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Both lists print through CollectionToString, and each field is followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Next:" + Next + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "SafetyCount:" + SafetyCount + ","
        + "Rate:" + Bright.Common.StringUtil.CollectionToString(Rate) + ","
        + "}";
    }
}
}
