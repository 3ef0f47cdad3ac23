/*
 * Loads ItemResourceConfig rows from a serialized buffer and stores them both in read order and in
 * a dictionary by Id, with both collections holding the same objects. Resolve and TranslateText
 * loop over the list, giving each row the table map or translator.
 */
namespace cfg.Item {
public class TbItemResourceConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemResourceConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemResourceConfig> _dataList;
    
    public TbItemResourceConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemResourceConfig>();
        _dataList = new System.Collections.Generic.List<ItemResourceConfig>();
        
        // The count read first decides how many records are deserialized, for example 4 rows read
        // in sequence.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            ItemResourceConfig _v;
            _v = ItemResourceConfig.DeserializeItemResourceConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a duplicate Id, stopping construction.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ItemResourceConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemResourceConfig> DataList => _dataList;

    public ItemResourceConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemResourceConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemResourceConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Rows are resolved in list order, which is the order they appeared in the buffer.
    /// </summary>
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
