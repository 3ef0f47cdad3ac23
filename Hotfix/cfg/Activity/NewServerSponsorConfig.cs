/*
 * Reads one NewServerSponsorConfig record from a ByteBuf: two lists of Award_s (Award, then Cost)
 * and then an int, MaxCoin, in that fixed order, so the stream must be laid out the same way.
 * After loading, Resolve and TranslateText are passed down to every non-null element of both
 * lists, while MaxCoin takes part in neither.
 */
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Activity
{
   
public sealed class NewServerSponsorConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1151688824;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each list block reads a count, caps it at _buf.Size with Math.Min, and deserializes that
    /// many Award_s. A count of 0 gives an empty list rather than null, so the foreach loops in
    /// Resolve and TranslateText never meet a null list.
    /// </summary>
    public NewServerSponsorConfig(ByteBuf _buf) 
    {
        {int n0 = System.Math.Min(_buf.ReadSize() , _buf.Size);Award = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Award.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize() , _buf.Size);Cost = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Cost.Add(_e0);}}
        MaxCoin = _buf.ReadInt();
    }

    public static NewServerSponsorConfig DeserializeNewServerSponsorConfig(ByteBuf _buf)
    {
        return new cfg.Activity.NewServerSponsorConfig(_buf);
    }

    /// <summary>
    /// 赠送
    /// </summary>
    public System.Collections.Generic.List<Award_s> Award { get; private set; }
    /// <summary>
    /// 消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> Cost { get; private set; }
    /// <summary>
    /// 最大能返还的金额
    /// </summary>
    public int MaxCoin { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The null-conditional call skips null entries instead of throwing.
        foreach(var _e in Award) { _e?.Resolve(_tables); }
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Award) { _e?.TranslateText(translator); }
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Award:" + Bright.Common.StringUtil.CollectionToString(Award) + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "MaxCoin:" + MaxCoin + ","
        + "}";
    }
}

}
