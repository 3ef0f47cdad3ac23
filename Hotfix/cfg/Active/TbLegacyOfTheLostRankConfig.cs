/*
 * Loads LegacyOfTheLostRankConfig rows from a Bright ByteBuf into a list in read order and a
 * dictionary keyed by each row's Rank rather than an Id. Lookups therefore take a rank value and
 * return null when no row has it. Resolve and TranslateText run on every row.
 */
namespace cfg.Active
{ 
public class TbLegacyOfTheLostRankConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LegacyOfTheLostRankConfig> _dataMap;
    private readonly System.Collections.Generic.List<LegacyOfTheLostRankConfig> _dataList;
    
    public TbLegacyOfTheLostRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LegacyOfTheLostRankConfig>();
        _dataList = new System.Collections.Generic.List<LegacyOfTheLostRankConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LegacyOfTheLostRankConfig _v;
            _v = LegacyOfTheLostRankConfig.DeserializeLegacyOfTheLostRankConfig(_buf);
            _dataList.Add(_v);
            // Keyed by Rank, so two rows with the same Rank make Dictionary.Add throw
            // ArgumentException.
            _dataMap.Add(_v.Rank, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, LegacyOfTheLostRankConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<LegacyOfTheLostRankConfig> DataList => _dataList;

    /// <summary>
    /// The key is a rank: for example, Get(3) returns the row whose Rank is 3, or null if none
    /// exists.
    /// </summary>
    public LegacyOfTheLostRankConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostRankConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostRankConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
