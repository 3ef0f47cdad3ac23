/*
 * Builds the LegacyOfTheLostRandConfig table from a Bright ByteBuf as a read-order list and an
 * Id-keyed dictionary over the same rows. After construction, callers fetch rows by id and run
 * Resolve with the table registry and TranslateText with a translator across all rows.
 */
namespace cfg.Active
{ 
public class TbLegacyOfTheLostRandConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LegacyOfTheLostRandConfig> _dataMap;
    private readonly System.Collections.Generic.List<LegacyOfTheLostRandConfig> _dataList;
    
    public TbLegacyOfTheLostRandConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LegacyOfTheLostRandConfig>();
        _dataList = new System.Collections.Generic.List<LegacyOfTheLostRandConfig>();
        
        // One row is deserialized per iteration, so the loop consumes exactly as many rows as the
        // size prefix states.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LegacyOfTheLostRandConfig _v;
            _v = LegacyOfTheLostRandConfig.DeserializeLegacyOfTheLostRandConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes this Add throw.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, LegacyOfTheLostRandConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<LegacyOfTheLostRandConfig> DataList => _dataList;

    /// <summary>
    /// A missing id gives null from GetOrDefault, Get and the indexer alike.
    /// </summary>
    public LegacyOfTheLostRandConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostRandConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostRandConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
