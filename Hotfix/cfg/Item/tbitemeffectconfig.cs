/*
 * Builds an ItemEffectConfig table from a serialized buffer, keeping rows in buffer order in a
 * list and by Id in a dictionary. Resolve passes the shared table map and TranslateText passes the
 * translator to every row, iterating the list.
 */
namespace cfg.Item {
public class TbItemEffectConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemEffectConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemEffectConfig> _dataList;
    
    public TbItemEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemEffectConfig>();
        _dataList = new System.Collections.Generic.List<ItemEffectConfig>();
        
        // The size prefix fixes how many records follow. Three, for instance, means three records
        // are read back to back from the buffer.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            ItemEffectConfig _v;
            _v = ItemEffectConfig.DeserializeItemEffectConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw and the table is not created.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ItemEffectConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemEffectConfig> DataList => _dataList;

    /// <summary>
    /// Missing Ids produce null here and in the other two lookups.
    /// </summary>
    public ItemEffectConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemEffectConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemEffectConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
