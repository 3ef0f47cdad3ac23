/*
 * Holds a row with no Id field: two Award_s cost lists, then LastDay and Message. The constructor
 * reads them in that order, and Resolve and TranslateText walk SingleCost first, then TenCost.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class LayerBoxBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1369196469;
    /// <summary>
    /// The stream starts directly with the SingleCost size prefix, since no key is read first. Each
    /// count is capped at the buffer's Size, so a count larger than Size reads at most Size
    /// entries.
    /// </summary>
    public LayerBoxBaseConfig(ByteBuf _buf) 
    {
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);SingleCost = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); SingleCost.Add(_e1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);TenCost = new System.Collections.Generic.List<Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { Award_s _e2;  _e2 = Award_s.DeserializeAward_s(_buf); TenCost.Add(_e2);}}
        // LastDay and Message come after both lists, so their values depend on both lists having
        // been fully consumed.
        LastDay = _buf.ReadInt();
        Message = _buf.ReadString();
    }

    public static LayerBoxBaseConfig DeserializeLayerBoxBaseConfig(ByteBuf _buf)
    {
        return new cfg.Active.LayerBoxBaseConfig(_buf);
    }

    public System.Collections.Generic.List<Award_s> SingleCost { get; private set; }
    public System.Collections.Generic.List<Award_s> TenCost { get; private set; }
    public int LastDay { get; private set; }
    public string Message { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Resolves SingleCost entries before TenCost entries. Null elements are skipped, but an
    /// element's own failure is not caught here.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in SingleCost) { _e?.Resolve(_tables); }
        foreach(var _e in TenCost) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// The translator reaches only the award entries; Message is not translated by this method.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in SingleCost) { _e?.TranslateText(translator); }
        foreach(var _e in TenCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "SingleCost:" + Bright.Common.StringUtil.CollectionToString(SingleCost) + ","
        + "TenCost:" + Bright.Common.StringUtil.CollectionToString(TenCost) + ","
        + "LastDay:" + LastDay + ","
        + "Message:" + Message + ","
        + "}";
    }
}
}
