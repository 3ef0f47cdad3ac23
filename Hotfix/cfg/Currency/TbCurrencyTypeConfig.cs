/*
 * Loads CurrencyTypeConfig rows from a ByteBuf into a file-order list and a dictionary keyed by
 * each row's ID. Both views hold the same instances. Lookups use the dictionary, and Resolve and
 * TranslateText visit every row in list order.
 */
using System.Collections.Generic;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Currency
{
public class TbCurrencyTypeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CurrencyTypeConfig> _dataMap;
    private readonly System.Collections.Generic.List<CurrencyTypeConfig> _dataList;
    
    public TbCurrencyTypeConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CurrencyTypeConfig>();
        _dataList = new System.Collections.Generic.List<CurrencyTypeConfig>();
        
        // The count is read once. Zero or less leaves both collections empty, and otherwise
        // exactly that many rows are read back to back.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CurrencyTypeConfig _v;
            _v = CurrencyTypeConfig.DeserializeCurrencyTypeConfig(_buf);
            _dataList.Add(_v);
            // The key is the row's ID property. A repeated ID throws here after the row was
            // already added to _dataList, which ends the load.
            _dataMap.Add(_v.ID, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CurrencyTypeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CurrencyTypeConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer all return the row for a key, or null when it is absent.
    /// </summary>
    public CurrencyTypeConfig GetOrDefault(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public CurrencyTypeConfig Get(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public CurrencyTypeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Calls Resolve on every row with the same table map, in file order.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Passes the same translator to each row in file order.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
