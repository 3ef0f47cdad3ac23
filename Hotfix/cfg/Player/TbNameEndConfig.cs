/*
 * Loads the name-suffix table from a Bright ByteBuf. The same row objects are stored in a list
 * that keeps file order and in a dictionary keyed by ID, and both are exposed directly through
 * DataList and DataMap.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using cfg.Player;

namespace cfg.Player
{
public class TbNameEndConfig
{
    private readonly System.Collections.Generic.Dictionary<int, NameEndConfig> _dataMap;
    private readonly System.Collections.Generic.List<NameEndConfig> _dataList;
    
    public TbNameEndConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, NameEndConfig>();
        _dataList = new System.Collections.Generic.List<NameEndConfig>();
        
        // The count is read once, then each pass consumes one ID-and-Name row. If the buffer holds
        // fewer rows than the count, the read fails partway through.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Player.NameEndConfig _v;
            _v = cfg.Player.NameEndConfig.DeserializeNameEndConfig(_buf);
            _dataList.Add(_v);
            // A duplicate ID makes Add throw ArgumentException, and by that point the duplicate
            // row is already in _dataList.
            _dataMap.Add(_v.ID, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, NameEndConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<NameEndConfig> DataList => _dataList;

    /// <summary>
    /// An ID with no row, such as 0 when no row uses it, returns null from every lookup.
    /// </summary>
    public NameEndConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NameEndConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NameEndConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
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
