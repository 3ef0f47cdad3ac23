/*
 * Builds two in-memory lookup tables from a serialized byte buffer, one for main records keyed by
 * MainId and one for sub records keyed by SubId. Each constructor reads a record count, then
 * deserializes that many records in order, keeping each instance in both a list and a dictionary.
 * After construction, Resolve and TranslateText walk the list and hand the shared tables
 * dictionary or the translator to every record.
 */
namespace cfg.Other
{
public class TbBeStrongerMainConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BeStrongerMainConfig> _dataMap;
    /// <summary>
    /// Holds the same instances as _dataMap, kept in buffer order so iteration matches the
    /// serialized order.
    /// </summary>
    private readonly System.Collections.Generic.List<BeStrongerMainConfig> _dataList;
    
    public TbBeStrongerMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BeStrongerMainConfig>();
        _dataList = new System.Collections.Generic.List<BeStrongerMainConfig>();
        
        // Counts down from the size read first: a size of 3 runs the body for n = 3, 2, 1, and a
        // size of zero or less leaves both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BeStrongerMainConfig _v;
            _v = BeStrongerMainConfig.DeserializeBeStrongerMainConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated MainId, which aborts construction partway
            // through.
            _dataMap.Add(_v.MainId, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BeStrongerMainConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BeStrongerMainConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave identically: a missing key yields null rather than
    /// an exception.
    /// </summary>
    public BeStrongerMainConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerMainConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerMainConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
public class TbBeStrongerSubConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BeStrongerSubConfig> _dataMap;
    private readonly System.Collections.Generic.List<BeStrongerSubConfig> _dataList;
    
    public TbBeStrongerSubConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BeStrongerSubConfig>();
        _dataList = new System.Collections.Generic.List<BeStrongerSubConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BeStrongerSubConfig _v;
            _v = BeStrongerSubConfig.DeserializeBeStrongerSubConfig(_buf);
            _dataList.Add(_v);
            // Keyed by SubId; a duplicate SubId throws here just as a duplicate MainId does in the
            // main table.
            _dataMap.Add(_v.SubId, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BeStrongerSubConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BeStrongerSubConfig> DataList => _dataList;

    public BeStrongerSubConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerSubConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BeStrongerSubConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
