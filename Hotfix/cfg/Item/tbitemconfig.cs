/*
 * Deserializes ItemConfig rows from a buffer into a list in read order and a dictionary keyed by
 * Id that share the same objects. Resolve and TranslateText forward the table map or translator to
 * each row by walking the list.
 */
namespace cfg.Item {
public class TbItemConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemConfig> _dataList;
    
    public TbItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemConfig>();
        _dataList = new System.Collections.Generic.List<ItemConfig>();
        
        // A count of zero skips the loop, so the table is empty and every lookup returns null.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            ItemConfig _v;
            _v = ItemConfig.DeserializeItemConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws if two rows share an Id.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Both properties expose the underlying collections directly; edits through either are visible
    /// to later lookups.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, ItemConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemConfig> DataList => _dataList;

    public ItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
