/*
 * Reads RoleBankNpcListConfig records from a byte buffer into a list in read order and a
 * dictionary keyed by Id. Lookups go through the dictionary; Resolve and TranslateText hand their
 * argument to each record in list order.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRoleBankNpcListConfig
{
    private readonly Dictionary<int, RoleBankNpcListConfig> _dataMap;
    private readonly List<RoleBankNpcListConfig> _dataList;
    
    public TbRoleBankNpcListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, RoleBankNpcListConfig>();
        _dataList = new List<RoleBankNpcListConfig>();
        
        // The leading size is the record count; 0 yields an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RoleBankNpcListConfig _v;
            _v = RoleBankNpcListConfig.DeserializeRoleBankNpcListConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, so construction fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, RoleBankNpcListConfig> DataMap => _dataMap;
    public List<RoleBankNpcListConfig> DataList => _dataList;

    /// <summary>
    /// Absent keys return null from all three lookups.
    /// </summary>
    public RoleBankNpcListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RoleBankNpcListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RoleBankNpcListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
