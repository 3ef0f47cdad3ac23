/*
 * Reads UniversalWarpConfig rows from a ByteBuf into a list in stream order and into a dictionary
 * keyed by each row's Id. Resolve and TranslateText are passed on to every row.
 */
namespace cfg.Other
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbUniversalWarpConfig
{
    private readonly System.Collections.Generic.Dictionary<int, UniversalWarpConfig> _dataMap;
    private readonly System.Collections.Generic.List<UniversalWarpConfig> _dataList;
    
    public TbUniversalWarpConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, UniversalWarpConfig>();
        _dataList = new System.Collections.Generic.List<UniversalWarpConfig>();
        
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            UniversalWarpConfig _v;
            _v = UniversalWarpConfig.DeserializeUniversalWarpConfig(_buf);
            // The list and the map are filled in the same step, so both hold the same row objects.
            _dataList.Add(_v);
            // Two rows with one Id make Add throw, ending the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, UniversalWarpConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<UniversalWarpConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and this[] are the same lookup; each returns null when the Id is absent.
    /// </summary>
    public UniversalWarpConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public UniversalWarpConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public UniversalWarpConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;


    /// <summary>
    /// Rows are visited in list order.
    /// </summary>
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
