/*
 * Loads monster tower layer rows from a ByteBuf into a list in read order and a dictionary keyed
 * by Id. Both collections hold the same objects. Lookups use the map, while Resolve and
 * TranslateText walk the list.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbMonsterTowerLayerConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MonsterTowerLayerConfig> _dataMap;
    private readonly System.Collections.Generic.List<MonsterTowerLayerConfig> _dataList;
    
    public TbMonsterTowerLayerConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MonsterTowerLayerConfig>();
        _dataList = new System.Collections.Generic.List<MonsterTowerLayerConfig>();
        
        // The count is read once and not capped against the buffer, and each pass reads one row.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerLayerConfig _v;
            _v = MonsterTowerLayerConfig.DeserializeMonsterTowerLayerConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw after the row is already in the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MonsterTowerLayerConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MonsterTowerLayerConfig> DataList => _dataList;

    /// <summary>
    /// Every lookup returns null for a missing Id, so callers must check before use.
    /// </summary>
    public MonsterTowerLayerConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerLayerConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerLayerConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
