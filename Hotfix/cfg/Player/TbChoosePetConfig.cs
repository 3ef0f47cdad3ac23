/*
 * Loads the whole pet-slot table from a Bright ByteBuf into two views of the same row objects: a
 * list in file order and a dictionary keyed by Index. Resolve and TranslateText walk the list and
 * hand each row the shared table map or the translator.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;
using cfg.Player;

namespace cfg.Player
{
public class TbChoosePetConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ChoosePetConfig> _dataMap;
    private readonly System.Collections.Generic.List<ChoosePetConfig> _dataList;
    
    public TbChoosePetConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ChoosePetConfig>();
        _dataList = new System.Collections.Generic.List<ChoosePetConfig>();
        
        // ReadSize gives the row count, and the loop counts it down to zero. A count of 0 leaves
        // both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            cfg.Player.ChoosePetConfig _v;
            _v = cfg.Player.ChoosePetConfig.DeserializeChoosePetConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated Index, so two rows for the
            // same slot stop the load. By then the repeated row has already been added to the
            // list.
            _dataMap.Add(_v.Index, _v);
        }
        
    }

    public System.Collections.Generic.Dictionary<int, ChoosePetConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ChoosePetConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups behave alike: a missing key yields null rather than an exception, so
    /// callers must check for null.
    /// </summary>
    public ChoosePetConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ChoosePetConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ChoosePetConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
