/*
 * Builds a table of BeStrongerConfig rows from a ByteBuf, keeping a list in read order and a
 * dictionary keyed by Id. Lookups use the dictionary, and the Resolve and TranslateText passes use
 * the list.
 */
namespace cfg.Other
{
public class TbBeStrongerConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BeStrongerConfig> _dataMap;
    private readonly System.Collections.Generic.List<BeStrongerConfig> _dataList;
    
    public TbBeStrongerConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BeStrongerConfig>();
        _dataList = new System.Collections.Generic.List<BeStrongerConfig>();
        
        // Rows are read one after another, so each DeserializeBeStrongerConfig call must consume
        // exactly one row's bytes for the next row to start correctly.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BeStrongerConfig _v;
            _v = BeStrongerConfig.DeserializeBeStrongerConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BeStrongerConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BeStrongerConfig> DataList => _dataList;

    /// <summary>
    /// Returns null rather than throwing when no row has the given Id.
    /// </summary>
    public BeStrongerConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
