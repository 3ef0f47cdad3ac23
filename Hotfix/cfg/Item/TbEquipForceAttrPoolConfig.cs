/*
 * Loads a keyed table of EquipForceAttrPoolConfig records from a buffer. It reads a record count
 * and then deserializes that many records in sequence. Each record goes both into a list, which
 * keeps file order, and into a dictionary keyed by the record's Id. Lookups use the dictionary.
 * Resolve and TranslateText walk the list, so every record is visited once, in load order.
 */
namespace cfg.Item
{
public class TbEquipForceAttrPoolConfig
{
    /// <summary>
    /// Maps each record's Id to the same instance that the list holds.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, EquipForceAttrPoolConfig> _dataMap;
    /// <summary>
    /// Keeps records in the order they were read, so iterating it follows the order of the file.
    /// </summary>
    private readonly System.Collections.Generic.List<EquipForceAttrPoolConfig> _dataList;

    public TbEquipForceAttrPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipForceAttrPoolConfig>();
        _dataList = new System.Collections.Generic.List<EquipForceAttrPoolConfig>();
        
        // The loop runs ReadSize() times with no cap. A count of zero or less leaves both
        // collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipForceAttrPoolConfig _v;
            _v = EquipForceAttrPoolConfig.DeserializeEquipForceAttrPoolConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated Id. The record has already
            // been added to the list at that point, but the exception stops the constructor.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EquipForceAttrPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipForceAttrPoolConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer all return null for a missing key, and none of them
    /// throws.
    /// </summary>
    public EquipForceAttrPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceAttrPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceAttrPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            // Calls each record's Resolve directly, without a null check. The list holds only
            // records returned by the deserializer.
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
