/*
 * Defines one total-recharge row: an Id, a NeedScore and a list of Award_s entries read from the
 * buffer in that order. Resolve and TranslateText pass on to each award in the list, skipping null
 * entries.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Active
{
public sealed class TotalRechargeConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads Id, then NeedScore, then a size-prefixed award list whose count is capped at
    /// _buf.Size; a stored count of 3 reads three Award_s in sequence.
    /// </summary>
    public TotalRechargeConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        NeedScore = _buf.ReadInt();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);GoAward = new System.Collections.Generic.List<Award_s>(__n0);for(var __i0 = 0 ; __i0 < __n0 ; __i0++) { Award_s __e0;  __e0 = Award_s.DeserializeAward_s(_buf); GoAward.Add(__e0);}}
    }

    public static TotalRechargeConfig DeserializeTotalRechargeConfig(ByteBuf _buf)
    {
        return new cfg.Active.TotalRechargeConfig(_buf);
    }

    public int Id { get; private set; }
    public int NeedScore { get; private set; }
    public List<Award_s> GoAward { get; private set; }

    /// <summary>
    /// Constant returned by GetTypeId for this record type.
    /// </summary>
    public const int __ID__ = 380198469;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
        // The ?. skips null awards, but GoAward itself is always created by the constructor.
        foreach (var _e in GoAward) { _e?.Resolve(_tables); }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach (var _e in GoAward) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Lists the awards through CollectionToString after the two ints, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "NeedScore:" + NeedScore + ","
        + "GoAward:" + Bright.Common.StringUtil.CollectionToString(GoAward) + ","
        + "}";
    }
}

}
