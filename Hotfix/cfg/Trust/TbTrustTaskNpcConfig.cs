/*
 * Reads TrustTaskNpcConfig rows into a file-ordered list and a dictionary keyed by Id. Lookups
 * yield null for unknown keys, and Resolve and TranslateText are passed to each row in list order.
 */
namespace cfg.Trust
{

using cfg;
using System;
using System.Collections.Generic;
using Bright.Serialization;

public class TbTrustTaskNpcConfig
{
    private readonly Dictionary<int, TrustTaskNpcConfig> _dataMap;
    private readonly List<TrustTaskNpcConfig> _dataList;
    
    public TbTrustTaskNpcConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, TrustTaskNpcConfig>();
        _dataList = new List<TrustTaskNpcConfig>();
        
        // The first size in the buffer counts the rows; zero produces an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TrustTaskNpcConfig _v;
            _v = TrustTaskNpcConfig.DeserializeTrustTaskNpcConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique, because Dictionary.Add throws on a repeat after the row has
            // entered the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, TrustTaskNpcConfig> DataMap => _dataMap;
    public List<TrustTaskNpcConfig> DataList => _dataList;

    /// <summary>
    /// The three lookups are interchangeable; each returns null when the key is absent.
    /// </summary>
    public TrustTaskNpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustTaskNpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TrustTaskNpcConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
