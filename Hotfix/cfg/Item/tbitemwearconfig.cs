/*
 * Deserializes ItemWearConfig rows from a buffer into a read-order list and a dictionary by Id
 * that point at the same objects. After loading, Resolve hands each row the table map and
 * TranslateText hands each row the translator.
 */
namespace cfg.Item {
public class TbItemWearConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemWearConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemWearConfig> _dataList;
    
    public TbItemWearConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemWearConfig>();
        _dataList = new System.Collections.Generic.List<ItemWearConfig>();
        
        // The number of records read equals the size prefix; with 2, exactly two rows are
        // consumed.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            ItemWearConfig _v;
            _v = ItemWearConfig.DeserializeItemWearConfig(_buf);
            _dataList.Add(_v);
            // If two rows share an Id, Dictionary.Add throws and loading fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ItemWearConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemWearConfig> DataList => _dataList;

    public ItemWearConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemWearConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemWearConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    /// <summary>
    /// The translator is applied row by row in the order the rows were read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}
}
