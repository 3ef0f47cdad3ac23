/*
 * Loads the ZLAdventrueTaskConfig table. Rows are deserialized one after another from the buffer,
 * appended to a list and indexed by Id in a dictionary that holds the same objects. Lookups by Id
 * return null on a miss, and Resolve and TranslateText are applied to each row via the list.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbZLAdventrueTaskConfig
{
    private readonly Dictionary<int, ZLAdventrueTaskConfig> _dataMap;
    private readonly List<ZLAdventrueTaskConfig> _dataList;
    
    public TbZLAdventrueTaskConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, ZLAdventrueTaskConfig>();
        _dataList = new List<ZLAdventrueTaskConfig>();
        
        // The leading size sets how many rows are read; nothing else bounds the loop.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ZLAdventrueTaskConfig _v;
            _v = ZLAdventrueTaskConfig.DeserializeZLAdventrueTaskConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id throws at this Add, so a successful load has one row per Id.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, ZLAdventrueTaskConfig> DataMap => _dataMap;
    public List<ZLAdventrueTaskConfig> DataList => _dataList;
    /// <summary>
    /// GetOrDefault, Get and the indexer all give null for an unknown Id.
    /// </summary>
    public ZLAdventrueTaskConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ZLAdventrueTaskConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ZLAdventrueTaskConfig this[int key] =>_dataMap.TryGetValue(key, out var v) ? v : null;
    
    
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }
    /// <summary>
    /// Translates each row's text in list order.
    /// </summary>
    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
