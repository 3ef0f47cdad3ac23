/*
 * Reads one global settings record from a byte buffer and exposes its fields as read-through
 * properties, so each access reads the wrapped record at that moment; Resolve and TranslateText
 * are handed straight to that record.
 */
namespace cfg.Other
{
public class TbGlobConfig
{
    private readonly GlobConfig _data;

    public TbGlobConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Exactly one row is allowed; any other count throws SerializationException before the
        // record is read.
        if (_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = GlobConfig.DeserializeGlobConfig(_buf);
    }
    
    public int M2bRadio => _data.M2bRadio;
    public int RiskLevel => _data.RiskLevel;
    /// <summary>
    /// Collection-valued properties return whatever object the record's matching property returns,
    /// with no copy made here.
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> ChangNameMoney => _data.ChangNameMoney;
    public System.Collections.Generic.List<cfg.Award_s> ChangNameItem => _data.ChangNameItem;
    public long PetExpPoolLimit => _data.PetExpPoolLimit;
    public int PetExpPoolRate => _data.PetExpPoolRate;
    public int GmsvLimitLogin => _data.GmsvLimitLogin;
    public int HealInjuryFreeLv => _data.HealInjuryFreeLv;
    public System.Collections.Generic.List<int> HealinjuryCostLv => _data.HealinjuryCostLv;
    public int SafeErrCount => _data.SafeErrCount;
    public System.Collections.Generic.Dictionary<int, int> WildEmbrace => _data.WildEmbrace;
    public int TradeItemLimit => _data.TradeItemLimit;
    public System.Collections.Generic.List<int> EncounterRandom => _data.EncounterRandom;
    public int EncounterFixsec => _data.EncounterFixsec;
    public int NotCaptuerJobFixes => _data.NotCaptuerJobFixes;
    public System.Collections.Generic.Dictionary<int, bool> NpcShopUnGoldItem => _data.NpcShopUnGoldItem;
    public int StreetSearchRadius => _data.StreetSearchRadius;
    
    /// <summary>
    /// Only the single record is resolved; this wrapper holds no other data.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }
    
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
