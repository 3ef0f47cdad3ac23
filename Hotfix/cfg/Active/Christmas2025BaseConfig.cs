/*
 * Decodes one record from a ByteBuf: DropItemId, DropOdds, MaxDropPerDay, a RewardPool of Award_s,
 * a RewardWeight list of ints, NpcId and MinWishLevel. The two lists are read one after the other,
 * each with its own capped size prefix. Resolve and TranslateText visit only RewardPool, since
 * RewardWeight holds plain ints.
 */
namespace cfg.Active
{
public sealed class Christmas2025BaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1220706706;
    public override int GetTypeId() => __ID__;

    public Christmas2025BaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        DropItemId = _buf.ReadInt();
        DropOdds = _buf.ReadInt();
        // RewardPool and then RewardWeight follow. Their counts come from separate prefixes, so
        // nothing here makes the lists equal in length. Prefixes of 3 and 2 give three awards and
        // two weights.
        MaxDropPerDay = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);RewardPool = new System.Collections.Generic.List<Award_s>(n);for(var i = 0 ; i < n ; i++) { Award_s _e; _e = Award_s.DeserializeAward_s(_buf);RewardPool.Add(_e);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);RewardWeight = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); RewardWeight.Add(_e);}}
        // NpcId and MinWishLevel come after both lists; a miscounted list would shift these reads.
        NpcId = _buf.ReadInt();
        MinWishLevel = _buf.ReadInt();
    }

    public static Christmas2025BaseConfig DeserializeChristmas2025BaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Christmas2025BaseConfig(_buf);
    }

    public int DropItemId { get; private set; }
    public int DropOdds { get; private set; }
    public int MaxDropPerDay { get; private set; }
    public System.Collections.Generic.List<Award_s> RewardPool { get; private set; }
    public System.Collections.Generic.List<int> RewardWeight { get; private set; }
    public int NpcId { get; private set; }
    public int MinWishLevel { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Null awards are skipped by ?.; RewardWeight needs no resolving.
        foreach(var _e in RewardPool) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in RewardPool) { _e?.TranslateText(translator); }
    }


    /// <summary>
    /// Both lists are rendered with CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "DropItemId:" + DropItemId + ","
        + "DropOdds:" + DropOdds + ","
        + "MaxDropPerDay:" + MaxDropPerDay + ","
        + "RewardPool:" + Bright.Common.StringUtil.CollectionToString(RewardPool) + ","
        + "RewardWeight:" + Bright.Common.StringUtil.CollectionToString(RewardWeight) + ","
        + "NpcId:" + NpcId + ","
        + "MinWishLevel:" + MinWishLevel + ","
        + "}";
    }
}
}
