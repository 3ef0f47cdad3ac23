/*
 * Loads the level-experience table from a Bright ByteBuf, keeping the rows both in file order and
 * in a dictionary keyed by Level. Resolve and TranslateText visit the rows in list order.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using cfg.Player;

namespace cfg.Player
{
public class TbExpConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ExpConfig> _dataMap;
    private readonly System.Collections.Generic.List<ExpConfig> _dataList;
    
    public TbExpConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ExpConfig>();
        _dataList = new System.Collections.Generic.List<ExpConfig>();
        
        // Reads one count and then that many rows back to back. With a count of 3, the loop body
        // runs for n = 3, 2 and 1.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Player.ExpConfig _v;
            _v = cfg.Player.ExpConfig.DeserializeExpConfig(_buf);
            _dataList.Add(_v);
            // Levels must be unique: a second row with the same Level makes Add throw
            // ArgumentException.
            _dataMap.Add(_v.Level, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, ExpConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ExpConfig> DataList => _dataList;

    /// <summary>
    /// Get, GetOrDefault and the indexer all return null for an unknown level, for example Get(999)
    /// when no row has Level 999.
    /// </summary>
    public ExpConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ExpConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ExpConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
