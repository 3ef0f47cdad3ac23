/*
 * Holds the two Boos tables. Each constructor reads a row count, deserializes that many rows back
 * to back, and stores every row twice: in a list that keeps file order, and in a dictionary keyed
 * by the row's Id. Lookups go through the dictionary. Resolve and TranslateText walk the list and
 * pass the call on to each row.
 */
#pragma warning disable 109

using System;

namespace cfg.Boos
{
/// <summary>
/// Id-keyed table of CSLandBoosNpcConfig rows.
/// </summary>
public class TbCSLandBoosNpcConfig
{
    System.Collections.Generic.Dictionary<int, CSLandBoosNpcConfig> _dataMap;
    System.Collections.Generic.List<CSLandBoosNpcConfig> _dataList;
    
    public TbCSLandBoosNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CSLandBoosNpcConfig>();
        _dataList = new System.Collections.Generic.List<CSLandBoosNpcConfig>();
        
        // n counts down from the stated row count, and each pass consumes exactly one row from
        // _buf. A count of 0 leaves both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CSLandBoosNpcConfig _v;
            _v = CSLandBoosNpcConfig.DeserializeCSLandBoosNpcConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException if two rows share an Id, so a duplicate
            // fails the whole load instead of overwriting the earlier row.
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    /// <summary>
    /// Both properties return the live collections, so a caller that edits them changes what later
    /// lookups see.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, CSLandBoosNpcConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CSLandBoosNpcConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way: a missing key returns null instead of
    /// throwing, so callers must check for null.
    /// </summary>
    public CSLandBoosNpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CSLandBoosNpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CSLandBoosNpcConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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

/// <summary>
/// Same layout as the NPC table, keyed by CSLandBoosFighterConfig.Id. A duplicate Id throws during
/// construction.
/// </summary>
public class TbCSLandBoosFighterConfig
{
    System.Collections.Generic.Dictionary<int, CSLandBoosFighterConfig> _dataMap;
    System.Collections.Generic.List<CSLandBoosFighterConfig> _dataList;
    
    public TbCSLandBoosFighterConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CSLandBoosFighterConfig>();
        _dataList = new System.Collections.Generic.List<CSLandBoosFighterConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CSLandBoosFighterConfig _v;
            _v = CSLandBoosFighterConfig.DeserializeCSLandBoosFighterConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, CSLandBoosFighterConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CSLandBoosFighterConfig> DataList => _dataList;

    public CSLandBoosFighterConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CSLandBoosFighterConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CSLandBoosFighterConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Visits rows in file order. Since the row's Resolve is empty, this call changes nothing.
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
