/*
 * Decodes one recharge row from a Bright ByteBuf: integer amounts, limits and ids, a tag string,
 * and two award lists. The constructor reads the scalars first and then the Reward and Prize
 * lists, in that order. DeserializeRechargeConfig wraps it. Resolve and TranslateText forward to
 * every non-null award in both lists, Reward first. ToString dumps all fields.
 */
namespace cfg.Other
{

/// <summary>
/// 充值表
/// </summary>
public sealed class RechargeConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1786270809;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Ten ints around one string, then two counted award lists. The writer must use exactly this
    /// order, or later fields shift.
    /// </summary>
    public RechargeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadInt();
        MagicShard = _buf.ReadInt();
        TotalMagic = _buf.ReadInt();
        ShowMagicShard = _buf.ReadInt();
        Uppro = _buf.ReadInt();
        Rmb = _buf.ReadInt();
        Tag = _buf.ReadString();
        ActivityId = _buf.ReadInt();
        LimitNum = _buf.ReadInt();
        LimitType = _buf.ReadInt();
        {
            // Clamped count, then that many Award_s records. For example, 2 gives two awards
            // decoded back to back, and 0 gives an empty list.
            int n9 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            Reward = new System.Collections.Generic.List<cfg.Award_s>(n9);
            for(var i9 = 0 ; i9 < n9 ; i9++)
            {
                cfg.Award_s _v9;
                _v9 = cfg.Award_s.DeserializeAward_s(_buf);
                Reward.Add(_v9);
            }
        }
        {
            // Prize is decoded right after Reward with the same layout. Because it has its own
            // count, the two lists can differ in length.
            int n12 = System.Math.Min(_buf.ReadSize(), _buf.Size);
            Prize = new System.Collections.Generic.List<cfg.Award_s>(n12);
            for(var i12 = 0 ; i12 < n12 ; i12++)
            {
                cfg.Award_s _v12;
                _v12 = cfg.Award_s.DeserializeAward_s(_buf);
                Prize.Add(_v12);
            }
        }
    }

    /// <summary>
    /// Factory that returns a new row and leaves the buffer just past the Prize list.
    /// </summary>
    public static RechargeConfig DeserializeRechargeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.RechargeConfig(_buf);
    }

    /// <summary>
    /// 充值ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 充值类型
    /// </summary>
    public int Type { get; private set; }
    /// <summary>
    /// 魔晶碎片
    /// </summary>
    public int MagicShard { get; private set; }
    /// <summary>
    /// 魔晶碎片总值
    /// </summary>
    public int TotalMagic { get; private set; }
    /// <summary>
    /// 展示魔晶碎片
    /// </summary>
    public int ShowMagicShard { get; private set; }
    /// <summary>
    /// 上浮比率
    /// </summary>
    public int Uppro { get; private set; }
    /// <summary>
    /// 充值金额
    /// </summary>
    public int Rmb { get; private set; }
    /// <summary>
    /// 充值标签
    /// </summary>
    public string Tag { get; private set; }
    /// <summary>
    /// 充值活动ID
    /// </summary>
    public int ActivityId { get; private set; }
    /// <summary>
    /// 充值限制
    /// </summary>
    public int LimitNum { get; private set; }
    /// <summary>
    /// 充值限制类型
    /// </summary>
    public int LimitType { get; private set; }
    /// <summary>
    /// 发放物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Reward { get; private set; }
    /// <summary>
    /// 展示奖励
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Prize { get; private set; }

    /// <summary>
    /// Resolves Reward before Prize, skipping null elements in each list.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in Reward) { _e?.Resolve(_tables); }
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Visits Reward and then Prize, in the same order as Resolve. The Tag string is not passed to
    /// the translator here.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Reward) { _e?.TranslateText(translator); }
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Emits "{ name:value,... }" with a trailing comma, with both award lists formatted
        // through CollectionToString.
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "MagicShard:" + MagicShard + ","
        + "TotalMagic:" + TotalMagic + ","
        + "ShowMagicShard:" + ShowMagicShard + ","
        + "Uppro:" + Uppro + ","
        + "Rmb:" + Rmb + ","
        + "Tag:" + Tag + ","
        + "ActivityId:" + ActivityId + ","
        + "LimitNum:" + LimitNum + ","
        + "LimitType:" + LimitType + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "}";
    }
}

}
