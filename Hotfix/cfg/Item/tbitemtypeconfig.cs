/*
 * Builds an ItemTypeConfig table from a buffer, keyed by each row's Type field instead of an Id,
 * with a list in read order alongside. Resolve and TranslateText forward the shared table map or
 * translator to every row in that list.
 */
namespace cfg.Item {
public class TbItemTypeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemTypeConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemTypeConfig> _dataList;
    
    public TbItemTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemTypeConfig>();
        _dataList = new System.Collections.Generic.List<ItemTypeConfig>();
        
        // One record per pass, repeated as many times as the size prefix gives; a size of zero
        // leaves the table empty.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            ItemTypeConfig _v;
            _v = ItemTypeConfig.DeserializeItemTypeConfig(_buf);
            _dataList.Add(_v);
            // Type values must be distinct, since Dictionary.Add throws on a repeated key.
            _dataMap.Add(_v.Type, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ItemTypeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemTypeConfig> DataList => _dataList;

    /// <summary>
    /// The key is a Type value, and an unknown one returns null.
    /// </summary>
    public ItemTypeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemTypeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemTypeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
