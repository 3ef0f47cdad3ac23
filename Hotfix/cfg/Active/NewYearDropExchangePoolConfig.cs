/*
 * Reads one reward-pool row: an Id, an inline Award_s reward, then Weight and Level, in that
 * buffer order. Resolve and TranslateText forward only to the reward, the single nested bean.
 */
namespace cfg.Active
{
public sealed class NewYearDropExchangePoolConfig :  Bright.Config.BeanBase 
{
    public NewYearDropExchangePoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // The award is read in place between Id and Weight, so its bytes must sit there in the
        // stream; reordering these reads would shift every later field.
        Reward = Award_s.DeserializeAward_s(_buf);
        Weight = _buf.ReadInt();
        Level = _buf.ReadInt();
    }

    public static NewYearDropExchangePoolConfig DeserializeNewYearDropExchangePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.NewYearDropExchangePoolConfig(_buf);
    }

    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 道具奖励
    /// </summary>
    public Award_s Reward { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Weight { get; private set; }
    /// <summary>
    /// 兑换最大等级
    /// </summary>
    public int Level { get; private set; }
    public const int __ID__ =  -192091195;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// A null Reward is skipped rather than resolved.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        Reward?.Resolve(_tables);
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        Reward?.TranslateText(translator);
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Reward:" + Reward + ","
        + "Weight:" + Weight + ","
        + "Level:" + Level + ","
        + "}";
    }
}
}
