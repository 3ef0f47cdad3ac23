/*
 * Loads a keyed config table of NewYearDropExchangePoolConfig rows. Each row from the buffer is
 * deserialized in order and stored both in a list and in an Id-keyed dictionary. Lookups by Id
 * come from the dictionary, and Resolve and TranslateText iterate the list, which keeps the buffer
 * order.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbNewYearDropExchangePoolConfig
{
    private readonly Dictionary<int, NewYearDropExchangePoolConfig> _dataMap;
    private readonly List<NewYearDropExchangePoolConfig> _dataList;
    
    public TbNewYearDropExchangePoolConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, NewYearDropExchangePoolConfig>();
        _dataList = new List<NewYearDropExchangePoolConfig>();
        
        // Reads exactly as many rows as the leading size says. A size of 3 gives three Deserialize
        // calls, one after another on the same buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NewYearDropExchangePoolConfig _v;
            _v = NewYearDropExchangePoolConfig.DeserializeNewYearDropExchangePoolConfig(_buf);
            _dataList.Add(_v);
            // Rows with equal Id make Add throw, so every Id in the table is unique once
            // construction succeeds.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, NewYearDropExchangePoolConfig> DataMap => _dataMap;
    public List<NewYearDropExchangePoolConfig> DataList => _dataList;
    /// <summary>
    /// All three lookups behave the same way: they return the row when the Id exists and null
    /// otherwise.
    /// </summary>
    public NewYearDropExchangePoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NewYearDropExchangePoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NewYearDropExchangePoolConfig this[int key] =>_dataMap.TryGetValue(key, out var v) ? v : null;
    
    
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
