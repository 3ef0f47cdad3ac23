/*
 * Reads UniversalWarpTypenameConfig rows from a ByteBuf and indexes them by their Type field,
 * while a list keeps them in stream order. Resolve and TranslateText are forwarded row by row.
 */
namespace cfg.Other
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbUniversalWarpTypenameConfig
{
    private readonly System.Collections.Generic.Dictionary<int, UniversalWarpTypenameConfig> _dataMap;
    private readonly System.Collections.Generic.List<UniversalWarpTypenameConfig> _dataList;
    
    public TbUniversalWarpTypenameConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, UniversalWarpTypenameConfig>();
        _dataList = new System.Collections.Generic.List<UniversalWarpTypenameConfig>();
        
        // ReadSize gives the number of rows that follow. Each pass deserializes one row from the
        // current buffer position.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            UniversalWarpTypenameConfig _v;
            _v = UniversalWarpTypenameConfig.DeserializeUniversalWarpTypenameConfig(_buf);
            _dataList.Add(_v);
            // The key is Type, not an Id, so each Type may appear only once; a second row with the
            // same Type makes Add throw.
            _dataMap.Add(_v.Type, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, UniversalWarpTypenameConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<UniversalWarpTypenameConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null for an unknown Type.
    /// </summary>
    public UniversalWarpTypenameConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public UniversalWarpTypenameConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public UniversalWarpTypenameConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;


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
