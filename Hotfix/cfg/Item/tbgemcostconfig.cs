/*
 * Builds a table of GemCostConfig rows from a serialized buffer, storing them in read order and in
 * a dictionary keyed by the row's Lv field rather than an Id. Resolve and TranslateText walk the
 * list and forward the shared table map or translator to each row.
 */
namespace cfg.Item {
public class TbGemCostConfig
{
    private readonly System.Collections.Generic.Dictionary<int, GemCostConfig> _dataMap;
    private readonly System.Collections.Generic.List<GemCostConfig> _dataList;
    
    public TbGemCostConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, GemCostConfig>();
        _dataList = new System.Collections.Generic.List<GemCostConfig>();
        
        // The row count comes from ReadSize; each iteration deserializes the next record, so zero
        // rows leaves the table empty.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            GemCostConfig _v;
            _v = GemCostConfig.DeserializeGemCostConfig(_buf);
            _dataList.Add(_v);
            // The key here is Lv, so two rows with the same Lv make Dictionary.Add throw.
            _dataMap.Add(_v.Lv, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, GemCostConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<GemCostConfig> DataList => _dataList;

    /// <summary>
    /// Lookups take an Lv value and return null when no row has it.
    /// </summary>
    public GemCostConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemCostConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemCostConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}
}
