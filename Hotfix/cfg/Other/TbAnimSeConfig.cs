/*
 * Builds a table of cfg.AnimSeConfig.xlsx rows from a ByteBuf, reading them in a count-driven loop
 * into a list and an Id-keyed dictionary. Queries use the dictionary, while Resolve and
 * TranslateText visit the list in the order the rows were read.
 */
namespace cfg.Other
{
public class TbAnimSeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, cfg.AnimSeConfig.xlsx> _dataMap;
    private readonly System.Collections.Generic.List<cfg.AnimSeConfig.xlsx> _dataList;
    
    public TbAnimSeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, cfg.AnimSeConfig.xlsx>();
        _dataList = new System.Collections.Generic.List<cfg.AnimSeConfig.xlsx>();
        
        // ReadSize gives the row count. A count of zero or less skips the loop and leaves both
        // collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.AnimSeConfig.xlsx _v;
            _v = cfg.AnimSeConfig.xlsx.Deserializexlsx(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, cfg.AnimSeConfig.xlsx> DataMap => _dataMap;
    public System.Collections.Generic.List<cfg.AnimSeConfig.xlsx> DataList => _dataList;

    /// <summary>
    /// On a missing Id these return null; for example, Get(7) is null when no row has Id 7.
    /// </summary>
    public cfg.AnimSeConfig.xlsx GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.AnimSeConfig.xlsx Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public cfg.AnimSeConfig.xlsx this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }

}
}
