/*
 * Loads the ZLAdventrueLevelConfig table. The constructor reads a count, deserializes that many
 * rows in buffer order, and stores each row in a list and in a dictionary keyed by Id. The lookup
 * members use the dictionary, while Resolve and TranslateText step through the list.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbZLAdventrueLevelConfig
{
    private readonly Dictionary<int, ZLAdventrueLevelConfig> _dataMap;
    private readonly List<ZLAdventrueLevelConfig> _dataList;
    
    public TbZLAdventrueLevelConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, ZLAdventrueLevelConfig>();
        _dataList = new List<ZLAdventrueLevelConfig>();
        
        // With a size of zero the loop body never runs and both collections stay empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ZLAdventrueLevelConfig _v;
            _v = ZLAdventrueLevelConfig.DeserializeZLAdventrueLevelConfig(_buf);
            _dataList.Add(_v);
            // A second row with an Id already present makes Add throw, ending the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, ZLAdventrueLevelConfig> DataMap => _dataMap;
    public List<ZLAdventrueLevelConfig> DataList => _dataList;
    /// <summary>
    /// Returns the row for a known Id and null otherwise. Get and the indexer behave identically.
    /// </summary>
    public ZLAdventrueLevelConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ZLAdventrueLevelConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ZLAdventrueLevelConfig this[int key] =>_dataMap.TryGetValue(key, out var v) ? v : null;
    
    
    /// <summary>
    /// Calls Resolve on each row in list order.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }
    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
