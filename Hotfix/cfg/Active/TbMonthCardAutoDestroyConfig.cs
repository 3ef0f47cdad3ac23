/*
 * Reads MonthCardAutoDestroyConfig rows from a Bright ByteBuf into a list in read order and a
 * dictionary keyed by each row's Index field. Lookups take an Index value and return null when
 * absent. Resolve and TranslateText are passed to every row.
 */
namespace cfg.Active
{ 
public class TbMonthCardAutoDestroyConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MonthCardAutoDestroyConfig> _dataMap;
    private readonly System.Collections.Generic.List<MonthCardAutoDestroyConfig> _dataList;
    
    public TbMonthCardAutoDestroyConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MonthCardAutoDestroyConfig>();
        _dataList = new System.Collections.Generic.List<MonthCardAutoDestroyConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonthCardAutoDestroyConfig _v;
            _v = MonthCardAutoDestroyConfig.DeserializeMonthCardAutoDestroyConfig(_buf);
            _dataList.Add(_v);
            // The map key is Index, not an Id; duplicate Index values make Dictionary.Add throw
            // ArgumentException.
            _dataMap.Add(_v.Index, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MonthCardAutoDestroyConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MonthCardAutoDestroyConfig> DataList => _dataList;

    /// <summary>
    /// For example, Get(2) returns the row whose Index is 2, or null if no row has that Index.
    /// </summary>
    public MonthCardAutoDestroyConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonthCardAutoDestroyConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonthCardAutoDestroyConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
