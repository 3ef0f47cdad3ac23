/*
 * Reads RechargeConfig records from a byte buffer into a list kept in buffer order and a
 * dictionary keyed by Id; Resolve and TranslateText visit each record through the list.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRechargeConfig
{
    private readonly Dictionary<int, RechargeConfig> _dataMap;
    private readonly List<RechargeConfig> _dataList;
    
    public TbRechargeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, RechargeConfig>();
        _dataList = new List<RechargeConfig>();
        
        // The count comes first in the buffer; a count of 0 leaves the table empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RechargeConfig _v;
            _v = RechargeConfig.DeserializeRechargeConfig(_buf);
            _dataList.Add(_v);
            // Duplicate Ids make Dictionary.Add throw, aborting construction.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, RechargeConfig> DataMap => _dataMap;
    public List<RechargeConfig> DataList => _dataList;

    /// <summary>
    /// Unknown keys give null from this, Get and the indexer alike.
    /// </summary>
    public RechargeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RechargeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RechargeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}
} 
