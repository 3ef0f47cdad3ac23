/*
 * Builds a RechargeShowConfig table from a byte buffer, with records held in a list in read order
 * and in a dictionary by Id. Keyed access goes through the dictionary, and Resolve and
 * TranslateText walk the list.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRechargeShowConfig
{
    private readonly Dictionary<int, RechargeShowConfig> _dataMap;
    private readonly List<RechargeShowConfig> _dataList;
    
    public TbRechargeShowConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, RechargeShowConfig>();
        _dataList = new List<RechargeShowConfig>();
        
        // The loop decrements the size read up front, so a non-positive size reads no records.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RechargeShowConfig _v;
            _v = RechargeShowConfig.DeserializeRechargeShowConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id throws from Dictionary.Add.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Callers receive the live collections rather than snapshots.
    /// </summary>
    public Dictionary<int, RechargeShowConfig> DataMap => _dataMap;
    public List<RechargeShowConfig> DataList => _dataList;

    public RechargeShowConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RechargeShowConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RechargeShowConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
