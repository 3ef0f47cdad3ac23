/*
 * Loads the TotalRechargeConfig rows. The constructor reads a row count and deserializes the rows
 * in order, keeping each in a list and in an Id-keyed dictionary. Lookups by Id return null when
 * the Id is absent, and Resolve and TranslateText are applied to every row through the list.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbTotalRechargeConfig
{
    private readonly Dictionary<int, TotalRechargeConfig> _dataMap;
    private readonly List<TotalRechargeConfig> _dataList;
    
    public TbTotalRechargeConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, TotalRechargeConfig>();
        _dataList = new List<TotalRechargeConfig>();
        
        // Rows are read in sequence from the shared buffer position.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TotalRechargeConfig _v;
            _v = TotalRechargeConfig.DeserializeTotalRechargeConfig(_buf);
            _dataList.Add(_v);
            // Duplicate Ids make Dictionary.Add throw, so each Id maps to exactly one row.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, TotalRechargeConfig> DataMap => _dataMap;
    public List<TotalRechargeConfig> DataList => _dataList;
    /// <summary>
    /// GetOrDefault, Get and the indexer share the same null-on-miss behaviour.
    /// </summary>
    public TotalRechargeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TotalRechargeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TotalRechargeConfig this[int key] =>_dataMap.TryGetValue(key, out var v) ? v : null;
    
    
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
