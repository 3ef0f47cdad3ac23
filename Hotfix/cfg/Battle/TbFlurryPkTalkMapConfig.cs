/*
 * Loads every FlurryPkTalkMapConfig row from a ByteBuf into two collections: a list in buffer
 * order and a dictionary keyed by each row's string Id. Lookups by Id go through the dictionary,
 * and Resolve and TranslateText walk the list.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Battle
{
/// <summary>
///FlurryPkTalkMapConfig
/// </summary>
public class TbFlurryPkTalkMapConfig
{
    readonly Dictionary<string, FlurryPkTalkMapConfig> _dataMap;
    readonly List<FlurryPkTalkMapConfig> _dataList;
    
    public TbFlurryPkTalkMapConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<string, FlurryPkTalkMapConfig>();
        _dataList = new List<FlurryPkTalkMapConfig>();
        
        // Reads one row per pass. A repeated Id, compared as an exact string, makes Dictionary.Add
        // throw and ends the load. A null Id would also throw when added.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FlurryPkTalkMapConfig _v;
            _v = FlurryPkTalkMapConfig.DeserializeFlurryPkTalkMapConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<string, FlurryPkTalkMapConfig> DataMap => _dataMap;
    public List<FlurryPkTalkMapConfig> DataList => _dataList;

    /// <summary>
    /// All three members return null for a key that is absent. Passing a null key makes TryGetValue
    /// throw ArgumentNullException instead.
    /// </summary>
    public FlurryPkTalkMapConfig GetOrDefault(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlurryPkTalkMapConfig Get(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlurryPkTalkMapConfig this[string key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// The translator is applied to each row in the order the rows were read.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }

}

}
