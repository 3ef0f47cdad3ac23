/*
 * Loads every FlurryPkRankListConfig row from a ByteBuf into two collections: a list in buffer
 * order and a dictionary keyed by each row's Rank. Lookups by rank go through the dictionary, and
 * Resolve and TranslateText pass each row its second-stage work in load order.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Battle
{
/// <summary>
///FlurryPkRankListConfig
/// </summary>
public class TbFlurryPkRankListConfig
{
    readonly Dictionary<int, FlurryPkRankListConfig> _dataMap;
    readonly List<FlurryPkRankListConfig> _dataList;
    
    public TbFlurryPkRankListConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, FlurryPkRankListConfig>();
        _dataList = new List<FlurryPkRankListConfig>();
        
        // Reads the row count and then one row per pass, indexing each row by Rank. Two rows with
        // the same Rank make Dictionary.Add throw, which stops the load. A count of zero leaves
        // both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FlurryPkRankListConfig _v;
            _v = FlurryPkRankListConfig.DeserializeFlurryPkRankListConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Rank, _v);
        }
    }

    public Dictionary<int, FlurryPkRankListConfig> DataMap => _dataMap;
    public List<FlurryPkRankListConfig> DataList => _dataList;

    /// <summary>
    /// The key is a rank value, not a list position. All three members return null when no row has
    /// that rank.
    /// </summary>
    public FlurryPkRankListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlurryPkRankListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlurryPkRankListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Each row's Resolve is called once, in the order the rows were read.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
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
