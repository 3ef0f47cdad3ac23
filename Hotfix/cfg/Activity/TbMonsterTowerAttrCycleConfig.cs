/*
 * Loads the monster tower attribute cycle rows from a ByteBuf into a list in read order and a
 * dictionary keyed by Id. Both collections share the same row objects. Keyed lookups go through
 * the dictionary, and Resolve and TranslateText walk the list.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbMonsterTowerAttrCycleConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MonsterTowerAttrCycleConfig> _dataMap;
    private readonly System.Collections.Generic.List<MonsterTowerAttrCycleConfig> _dataList;
    
    public TbMonsterTowerAttrCycleConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MonsterTowerAttrCycleConfig>();
        _dataList = new System.Collections.Generic.List<MonsterTowerAttrCycleConfig>();
        
        // The declared count is not capped. Each pass reads one row and then adds it to both
        // collections.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerAttrCycleConfig _v;
            _v = MonsterTowerAttrCycleConfig.DeserializeMonsterTowerAttrCycleConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id makes Dictionary.Add throw after that row is already in the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MonsterTowerAttrCycleConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MonsterTowerAttrCycleConfig> DataList => _dataList;

    /// <summary>
    /// The three lookup members are interchangeable, and each returns null for a missing Id.
    /// </summary>
    public MonsterTowerAttrCycleConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerAttrCycleConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerAttrCycleConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
