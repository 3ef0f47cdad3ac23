/*
 * Loads monster tower crystal reward rows from a ByteBuf into a list in read order and a
 * dictionary keyed by Id, and both hold the same objects. DataMap and DataList expose those fields
 * directly. Resolve and TranslateText iterate the list.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbMonsterTowerCrystalRewardConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MonsterTowerCrystalRewardConfig> _dataMap;
    private readonly System.Collections.Generic.List<MonsterTowerCrystalRewardConfig> _dataList;
    
    public TbMonsterTowerCrystalRewardConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MonsterTowerCrystalRewardConfig>();
        _dataList = new System.Collections.Generic.List<MonsterTowerCrystalRewardConfig>();
        
        // The count comes straight from ReadSize with no cap, and the loop reads exactly that many
        // rows in sequence.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MonsterTowerCrystalRewardConfig _v;
            _v = MonsterTowerCrystalRewardConfig.DeserializeMonsterTowerCrystalRewardConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw and ends the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MonsterTowerCrystalRewardConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MonsterTowerCrystalRewardConfig> DataList => _dataList;

    /// <summary>
    /// Each lookup returns null when the Id is absent, rather than throwing KeyNotFoundException.
    /// </summary>
    public MonsterTowerCrystalRewardConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerCrystalRewardConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MonsterTowerCrystalRewardConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
