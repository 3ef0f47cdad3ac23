/*
 * Loads all CollectionConfig rows from a ByteBuf into a file-order list and an Id-keyed dictionary
 * that hold the same instances. Lookups read the dictionary, while Resolve and TranslateText
 * iterate the list and forward to each row.
 */
using System.Collections.Generic;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Collection
{
public class TbCollectionConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CollectionConfig> _dataMap;
    private readonly System.Collections.Generic.List<CollectionConfig> _dataList;
    
    public TbCollectionConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CollectionConfig>();
        _dataList = new System.Collections.Generic.List<CollectionConfig>();
        
        // Reads the row count once. Zero or a negative count skips the loop and leaves both
        // collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CollectionConfig _v;
            _v = CollectionConfig.DeserializeCollectionConfig(_buf);
            _dataList.Add(_v);
            // The row is appended to _dataList first, so a duplicate Id throws from Dictionary.Add
            // and stops the load midway.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CollectionConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CollectionConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return the matching row or null, and none of them throws on a missing key.
    /// </summary>
    public CollectionConfig GetOrDefault(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public CollectionConfig Get(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public CollectionConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Forwards to every row in list order, and CollectionConfig.Resolve does nothing.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
