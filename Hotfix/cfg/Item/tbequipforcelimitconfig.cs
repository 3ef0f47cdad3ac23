/*
 * Reads EquipForceLimitConfig rows from a serialized buffer into a list that keeps buffer order
 * and a dictionary keyed by each row's Id. Both collections reference the same row objects. After
 * loading, Resolve passes the table map to every row and TranslateText passes the translator, both
 * walking the list.
 */
namespace cfg.Item {
public class TbEquipForceLimitConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EquipForceLimitConfig> _dataMap;
    private readonly System.Collections.Generic.List<EquipForceLimitConfig> _dataList;
    
    public TbEquipForceLimitConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipForceLimitConfig>();
        _dataList = new System.Collections.Generic.List<EquipForceLimitConfig>();
        
        // The loop counts down from the size read off the buffer, reading one row per pass, so
        // records must follow the count back to back.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            EquipForceLimitConfig _v;
            _v = EquipForceLimitConfig.DeserializeEquipForceLimitConfig(_buf);
            _dataList.Add(_v);
            // A second row with the same Id makes Dictionary.Add throw and construction stop.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EquipForceLimitConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipForceLimitConfig> DataList => _dataList;

    /// <summary>
    /// A missing key yields null from all three lookups, so callers must check the result.
    /// </summary>
    public EquipForceLimitConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceLimitConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceLimitConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
