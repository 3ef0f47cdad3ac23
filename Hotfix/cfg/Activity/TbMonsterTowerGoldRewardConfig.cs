/*
 * Loads monster tower gold reward rows from a ByteBuf into a list in read order and a dictionary
 * keyed by Id, and both share the same objects. Lookups go through the dictionary. Resolve and
 * TranslateText visit the rows in list order.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbMonsterTowerGoldRewardConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MonsterTowerGoldRewardConfig> _dataMap;
    private readonly System.Collections.Generic.List<MonsterTowerGoldRewardConfig> _dataList;
    
    public TbMonsterTowerGoldRewardConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MonsterTowerGoldRewardConfig>();
        _dataList = new System.Collections.Generic.List<MonsterTowerGoldRewardConfig>();
        
        // Rows are read one per pass until the declared count reaches zero, so an empty table
        // builds two empty collections.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerGoldRewardConfig _v;
            _v = MonsterTowerGoldRewardConfig.DeserializeMonsterTowerGoldRewardConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id makes Dictionary.Add throw.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MonsterTowerGoldRewardConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MonsterTowerGoldRewardConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer all return null for an unknown Id.
    /// </summary>
    public MonsterTowerGoldRewardConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerGoldRewardConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerGoldRewardConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
