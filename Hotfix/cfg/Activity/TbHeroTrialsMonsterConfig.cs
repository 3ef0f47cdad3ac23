/*
 * Loads hero trial monster rows from a ByteBuf into a list in read order and a dictionary keyed by
 * each row's Index. Both collections share the same objects. Lookups use the dictionary, while
 * Resolve and TranslateText iterate the list.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbHeroTrialsMonsterConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HeroTrialsMonsterConfig> _dataMap;
    private readonly System.Collections.Generic.List<HeroTrialsMonsterConfig> _dataList;
    
    public TbHeroTrialsMonsterConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HeroTrialsMonsterConfig>();
        _dataList = new System.Collections.Generic.List<HeroTrialsMonsterConfig>();
        
        // The loop counts down from the declared size, reading one row per pass, and a size of 0
        // leaves the table empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HeroTrialsMonsterConfig _v;
            _v = HeroTrialsMonsterConfig.DeserializeHeroTrialsMonsterConfig(_buf);
            _dataList.Add(_v);
            // A repeated Index makes Dictionary.Add throw, which stops the table load.
            _dataMap.Add(_v.Index, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HeroTrialsMonsterConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HeroTrialsMonsterConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer all return null when the Index is absent.
    /// </summary>
    public HeroTrialsMonsterConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HeroTrialsMonsterConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HeroTrialsMonsterConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
