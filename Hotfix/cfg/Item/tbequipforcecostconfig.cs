/*
 * Builds an in-memory table of EquipForceCostConfig rows from a serialized buffer and indexes them
 * by Id. The constructor fills a list in read order and a dictionary over the same row objects.
 * Resolve and TranslateText then hand the shared table map or translator to each row in list
 * order.
 */
namespace cfg.Item {
public class TbEquipForceCostConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EquipForceCostConfig> _dataMap;
    private readonly System.Collections.Generic.List<EquipForceCostConfig> _dataList;
    
    public TbEquipForceCostConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipForceCostConfig>();
        _dataList = new System.Collections.Generic.List<EquipForceCostConfig>();
        
        // ReadSize yields the row count, and each pass deserializes one record directly from the
        // buffer. A count of 3 consumes three consecutive records; zero leaves both collections
        // empty.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            EquipForceCostConfig _v;
            _v = EquipForceCostConfig.DeserializeEquipForceCostConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so a duplicate row makes the whole
            // constructor fail.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EquipForceCostConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipForceCostConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same: an unknown key returns null rather than
    /// throwing.
    /// </summary>
    public EquipForceCostConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceCostConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceCostConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
