/*
 * Reads RecipeBestItemConfig entries from a byte buffer into a list ordered as read and a
 * dictionary keyed by Id; lookups use the dictionary, while Resolve and TranslateText pass their
 * argument to every entry.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRecipeBestItemConfig
{
    private readonly Dictionary<int, RecipeBestItemConfig> _dataMap;
    private readonly List<RecipeBestItemConfig> _dataList;
    
    public TbRecipeBestItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, RecipeBestItemConfig>();
        _dataList = new List<RecipeBestItemConfig>();
        
        // A leading size of 3 yields three entries; a size of 0 yields an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RecipeBestItemConfig _v;
            _v = RecipeBestItemConfig.DeserializeRecipeBestItemConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so the table cannot hold two entries with
            // one key.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, RecipeBestItemConfig> DataMap => _dataMap;
    public List<RecipeBestItemConfig> DataList => _dataList;

    /// <summary>
    /// A missing key returns null.
    /// </summary>
    public RecipeBestItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RecipeBestItemConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RecipeBestItemConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}
} 
