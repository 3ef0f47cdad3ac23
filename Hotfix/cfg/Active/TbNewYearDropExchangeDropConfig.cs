/*
 * Loads a keyed config table of NewYearDropExchangeDropConfig rows. The constructor reads a row
 * count, deserializes that many rows in buffer order, and puts each row both into a list and into
 * a dictionary keyed by Id, so the two collections hold the same objects. Key lookups use the
 * dictionary, while Resolve and TranslateText walk the list so each row is visited once.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbNewYearDropExchangeDropConfig
{
    private readonly Dictionary<int, NewYearDropExchangeDropConfig> _dataMap;
    private readonly List<NewYearDropExchangeDropConfig> _dataList;
    
    public TbNewYearDropExchangeDropConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, NewYearDropExchangeDropConfig>();
        _dataList = new List<NewYearDropExchangeDropConfig>();
        
        // The count is read once before the loop. A count of zero or below leaves both collections
        // empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NewYearDropExchangeDropConfig _v;
            _v = NewYearDropExchangeDropConfig.DeserializeNewYearDropExchangeDropConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id. A duplicate row therefore aborts
            // construction, after that row has already been appended to the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, NewYearDropExchangeDropConfig> DataMap => _dataMap;
    public List<NewYearDropExchangeDropConfig> DataList => _dataList;
    /// <summary>
    /// GetOrDefault, Get and the indexer all return null for a missing key instead of throwing.
    /// </summary>
    public NewYearDropExchangeDropConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NewYearDropExchangeDropConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NewYearDropExchangeDropConfig this[int key] =>_dataMap.TryGetValue(key, out var v) ? v : null;
    
    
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
