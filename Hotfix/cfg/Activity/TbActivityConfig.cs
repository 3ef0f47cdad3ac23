/*
 * Loads the activity table from a ByteBuf into a list in read order and a dictionary keyed by each
 * row's Id, and both hold the same ActivityConfig objects. Lookups go through the dictionary,
 * while Resolve and TranslateText walk the list and visit each row once.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbActivityConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ActivityConfig> _dataMap;
    private readonly System.Collections.Generic.List<ActivityConfig> _dataList;
    
    public TbActivityConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ActivityConfig>();
        _dataList = new System.Collections.Generic.List<ActivityConfig>();
        
        // The row count is read once and not capped. Each row goes into both collections, and a
        // repeated Id makes Dictionary.Add throw partway through loading.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ActivityConfig _v;
            _v = ActivityConfig.DeserializeActivityConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ActivityConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ActivityConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same: each returns null for a missing key
    /// instead of throwing.
    /// </summary>
    public ActivityConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ActivityConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ActivityConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
