/*
 * Decodes a row made of Id, NeedLevel and a Reward list of Award_s. The award list is the only
 * part that Resolve and TranslateText touch after loading.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class InvestConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 294511999;
    /// <summary>
    /// NeedLevel is read right after Id, and the Reward list comes last. A Reward count of 0 leaves
    /// an empty, non-null list, so the foreach loops below stay valid.
    /// </summary>
    public InvestConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        NeedLevel = _buf.ReadInt();
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); Reward.Add(_e1);}}
    }

    public static InvestConfig DeserializeInvestConfig(ByteBuf _buf)
    {
        return new cfg.Active.InvestConfig(_buf);
    }

    public int Id { get; private set; }
    public int NeedLevel { get; private set; }
    public System.Collections.Generic.List<Award_s> Reward { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Forwards the table map to each non-null Reward entry, in list order.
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
    /// The output lists all three fields and ends with ",}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "NeedLevel:" + NeedLevel + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "}";
    }
}
}
