/*
 * Decodes one pool entry from a ByteBuf: Id, PoolId, a Reward list of Award_s, then four ints
 * (Weight, AntiPityType, AntiPityValue, Level). The constructor always creates Reward, even when
 * empty. Resolve and TranslateText walk that list and hand their argument to each non-null
 * Award_s. The other fields are plain values.
 */
namespace cfg.Active
{
public sealed class BlindBoxPoolConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 456589628;
    public override int GetTypeId() => __ID__;

    public BlindBoxPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Reward sits between PoolId and Weight in the byte layout: a size prefix capped at
        // _buf.Size, then that many Award_s beans.
        PoolId = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Reward = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e; _e = Award_s.DeserializeAward_s(_buf);Reward.Add(_e);}}
        // Weight and the three ints after it are stored as read; nothing here normalises weights
        // or checks them against other entries.
        Weight = _buf.ReadInt();
        AntiPityType = _buf.ReadInt();
        AntiPityValue = _buf.ReadInt();
        Level = _buf.ReadInt();
    }

    public static BlindBoxPoolConfig DeserializeBlindBoxPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new BlindBoxPoolConfig(_buf);
    }

    public int Id { get; private set; }
    public int PoolId { get; private set; }
    public System.Collections.Generic.List<Award_s> Reward { get; private set; }
    public int Weight { get; private set; }
    public int AntiPityType { get; private set; }
    public int AntiPityValue { get; private set; }
    public int Level { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Only Reward holds beans, so it is the only field visited.
        foreach(var _e in Reward) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in Reward) { _e?.TranslateText(translator); }
    }


    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "PoolId:" + PoolId + ","
        + "Reward:" + Bright.Common.StringUtil.CollectionToString(Reward) + ","
        + "Weight:" + Weight + ","
        + "AntiPityType:" + AntiPityType + ","
        + "AntiPityValue:" + AntiPityValue + ","
        + "Level:" + Level + ","
        + "}";
    }
}
}
