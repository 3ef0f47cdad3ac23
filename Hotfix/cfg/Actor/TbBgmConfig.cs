/*
 * Loads every BgmConfig row from a ByteBuf into two collections: a list in buffer order and a
 * dictionary keyed by Id. Lookups go through the dictionary. Resolve and TranslateText walk the
 * list, so each row is handled once, in load order.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Actor
{
/// <summary>
///BgmConfig
/// </summary>
public class TbBgmConfig
{
    readonly Dictionary<int, BgmConfig> _dataMap;
    readonly List<BgmConfig> _dataList;
    
    public TbBgmConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, BgmConfig>();
        _dataList = new List<BgmConfig>();
        
        // The row count is read once, and each pass reads one row and adds it to both collections.
        // A repeated Id makes Dictionary.Add throw and ends the table load. A count of zero leaves
        // both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BgmConfig _v;
            _v = BgmConfig.DeserializeBgmConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, BgmConfig> DataMap => _dataMap;
    public List<BgmConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer all behave the same way: a missing key returns null
    /// instead of throwing.
    /// </summary>
    public BgmConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BgmConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BgmConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// The rows are resolved in load order. Every row is a BgmConfig, whose Resolve is empty.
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
