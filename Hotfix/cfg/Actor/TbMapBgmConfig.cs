/*
 * Loads every MapBgmConfig row from a ByteBuf into two collections: a list that keeps buffer order
 * and a dictionary keyed by Id. All three lookup members read the dictionary. Resolve and
 * TranslateText walk the list, so each row is visited once.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Actor
{
/// <summary>
///MapBgmConfig
/// </summary>
public class TbMapBgmConfig
{
    readonly Dictionary<int, MapBgmConfig> _dataMap;
    readonly List<MapBgmConfig> _dataList;
    
    public TbMapBgmConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, MapBgmConfig>();
        _dataList = new List<MapBgmConfig>();
        
        // Reads the row count and then that many rows, adding each one to the list before the map.
        // If an Id is repeated, Add throws after the row has already gone into the list, and the
        // whole load fails.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MapBgmConfig _v;
            _v = MapBgmConfig.DeserializeMapBgmConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, MapBgmConfig> DataMap => _dataMap;
    public List<MapBgmConfig> DataList => _dataList;

    /// <summary>
    /// The three lookup members are equivalent, and an Id that is not present gives null.
    /// </summary>
    public MapBgmConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MapBgmConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MapBgmConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Resolve runs in list order. The MapBgmConfig rows have nothing to link.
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
