/*
 * Exposes the sole row of the LegacyOfTheLostBaseConfig table, read from a Bright ByteBuf, through
 * read-only properties for the version, day counts, cost lists, rank limit and text. Resolve and
 * TranslateText delegate to that row.
 */
namespace cfg.Active
{ 

public class TbLegacyOfTheLostBaseConfig
{
    private readonly LegacyOfTheLostBaseConfig _data;

    public TbLegacyOfTheLostBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The table must contain exactly one row; any other size prefix throws
        // SerializationException, and no row is deserialized.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = LegacyOfTheLostBaseConfig.DeserializeLegacyOfTheLostBaseConfig(_buf);
    }

    /// <summary>
    /// 活动版本号
    /// </summary>
    public int Version => _data.Version;
    public int RunDay => _data.RunDay;
    public int FreDay => _data.FreDay;
    /// <summary>
    /// 消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> OneCost => _data.OneCost;
    /// <summary>
    /// 十连消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> TenCost => _data.TenCost;
    public System.Collections.Generic.List<Award_s> NineCost => _data.NineCost;
    /// <summary>
    /// 进入所需最低排名
    /// </summary>
    public int RankMin => _data.RankMin;
    public string DrawTitle => _data.DrawTitle;
    public string DrawMsg => _data.DrawMsg;
    public string DetialMsg => _data.DetialMsg;
    
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// Hands the translator straight to the row; this wrapper applies no translation of its own.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
