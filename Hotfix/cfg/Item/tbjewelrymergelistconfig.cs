/*
 * Reads JewelryMergeListConfig rows from a buffer and keeps them both in read order and in an
 * Id-keyed dictionary that shares the row objects. After construction, Resolve passes the table
 * map and TranslateText passes the translator to each row in list order.
 */
namespace cfg.Item {
public class TbJewelryMergeListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, JewelryMergeListConfig> _dataMap;
    private readonly System.Collections.Generic.List<JewelryMergeListConfig> _dataList;
    
    public TbJewelryMergeListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, JewelryMergeListConfig>();
        _dataList = new System.Collections.Generic.List<JewelryMergeListConfig>();
        
        // One row is deserialized per iteration, with the iteration count taken from the size
        // prefix, so records must follow it contiguously.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            JewelryMergeListConfig _v;
            _v = JewelryMergeListConfig.DeserializeJewelryMergeListConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique: a repeat makes Dictionary.Add throw.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, JewelryMergeListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<JewelryMergeListConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null for an absent Id instead of throwing.
    /// </summary>
    public JewelryMergeListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public JewelryMergeListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public JewelryMergeListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
