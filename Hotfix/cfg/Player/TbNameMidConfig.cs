/*
 * Loads the middle-of-name table from a Bright ByteBuf into a file-ordered list and an ID-keyed
 * dictionary that share the same row objects. Resolve and TranslateText pass over the list once
 * each.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using cfg.Player;

namespace cfg.Player
{
public class TbNameMidConfig
{
    private readonly System.Collections.Generic.Dictionary<int, NameMidConfig> _dataMap;
    private readonly System.Collections.Generic.List<NameMidConfig> _dataList;
    
    public TbNameMidConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, NameMidConfig>();
        _dataList = new System.Collections.Generic.List<NameMidConfig>();
        
        // Counts down from the size read up front. A size of 0 skips the loop and leaves both
        // collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Player.NameMidConfig _v;
            _v = cfg.Player.NameMidConfig.DeserializeNameMidConfig(_buf);
            _dataList.Add(_v);
            // Row IDs must not repeat: Dictionary.Add throws ArgumentException on a second row
            // with the same ID.
            _dataMap.Add(_v.ID, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, NameMidConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<NameMidConfig> DataList => _dataList;

    /// <summary>
    /// These three lookups are interchangeable. Each returns the row for the key, or null when the
    /// key is absent.
    /// </summary>
    public NameMidConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NameMidConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NameMidConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
