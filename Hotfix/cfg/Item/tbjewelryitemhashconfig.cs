/*
 * Loads JewelryItemHashConfig rows from a serialized buffer into a list in buffer order and a
 * dictionary keyed by Id over the same instances. Resolve and TranslateText walk the list,
 * forwarding the shared table map or translator to each row.
 */
namespace cfg.Item {
public class TbJewelryItemHashConfig
{
    private readonly System.Collections.Generic.Dictionary<int, JewelryItemHashConfig> _dataMap;
    private readonly System.Collections.Generic.List<JewelryItemHashConfig> _dataList;
    
    public TbJewelryItemHashConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, JewelryItemHashConfig>();
        _dataList = new System.Collections.Generic.List<JewelryItemHashConfig>();
        
        // ReadSize supplies the count, and each pass deserializes the next record. For example, 3
        // reads three records, and 0 reads none.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            JewelryItemHashConfig _v;
            _v = JewelryItemHashConfig.DeserializeJewelryItemHashConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so the load fails on duplicates.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, JewelryItemHashConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<JewelryItemHashConfig> DataList => _dataList;

    /// <summary>
    /// An Id that is not present returns null; the indexer and Get behave the same way.
    /// </summary>
    public JewelryItemHashConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public JewelryItemHashConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public JewelryItemHashConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
