/*
 * Loads EquipForceAttrRandConfig records into both an ordered list and a dictionary keyed by Id.
 * The record count is read first, then that many records are deserialized in sequence. Lookups by
 * Id go through the dictionary, and the Resolve and TranslateText passes iterate the list in load
 * order. The three lookup members return null when the Id is absent.
 */
namespace cfg.Item
{
public class TbEquipForceAttrRandConfig
{
    /// <summary>
    /// Holds the same instances as the list, so a change made through one collection is visible
    /// through the other.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, EquipForceAttrRandConfig> _dataMap;
    private readonly System.Collections.Generic.List<EquipForceAttrRandConfig> _dataList;

    public TbEquipForceAttrRandConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipForceAttrRandConfig>();
        _dataList = new System.Collections.Generic.List<EquipForceAttrRandConfig>();
        
        // Reads the count once, then counts it down. Records are consumed one after another from
        // the same buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EquipForceAttrRandConfig _v;
            _v = EquipForceAttrRandConfig.DeserializeEquipForceAttrRandConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw ArgumentException, which aborts loading the
            // table.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EquipForceAttrRandConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipForceAttrRandConfig> DataList => _dataList;

    /// <summary>
    /// A missing key gives null from this method, from Get and from the indexer alike, so callers
    /// must check for null.
    /// </summary>
    public EquipForceAttrRandConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceAttrRandConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipForceAttrRandConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            // Each record is visited once, in file order.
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
