/*
 * Reads TrustRandItemConfig rows into a list in file order and into a dictionary keyed by Id.
 * Lookups return null on a missing key, and Resolve and TranslateText visit each row in list
 * order.
 */
namespace cfg.Trust
{

using cfg;
using System;
using System.Collections.Generic;
using Bright.Serialization;

public class TbTrustRandItemConfig
{
    private readonly Dictionary<int, TrustRandItemConfig> _dataMap;
    private readonly List<TrustRandItemConfig> _dataList;
    
    public TbTrustRandItemConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, TrustRandItemConfig>();
        _dataList = new List<TrustRandItemConfig>();
        
        // The leading size is the row count; zero yields an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TrustRandItemConfig _v;
            _v = TrustRandItemConfig.DeserializeTrustRandItemConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a duplicate Id, after that row was already added to the
            // list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, TrustRandItemConfig> DataMap => _dataMap;
    public List<TrustRandItemConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave identically and never throw on a missing key.
    /// </summary>
    public TrustRandItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustRandItemConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustRandItemConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
