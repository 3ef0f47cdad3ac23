/*
 * Loads RidePetSkinConfig records from a byte buffer, keeping them in a list by read order and in
 * a dictionary by Id. Lookups use the dictionary; Resolve and TranslateText forward to each record
 * through the list.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRidePetSkinConfig
{
    private readonly Dictionary<int, RidePetSkinConfig> _dataMap;
    private readonly List<RidePetSkinConfig> _dataList;
    
    public TbRidePetSkinConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, RidePetSkinConfig>();
        _dataList = new List<RidePetSkinConfig>();
        
        // Counts down from the size read first, reading one record per pass.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RidePetSkinConfig _v;
            _v = RidePetSkinConfig.DeserializeRidePetSkinConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique or Dictionary.Add throws and construction fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, RidePetSkinConfig> DataMap => _dataMap;
    public List<RidePetSkinConfig> DataList => _dataList;

    /// <summary>
    /// Null signals an absent key here and in Get and the indexer.
    /// </summary>
    public RidePetSkinConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RidePetSkinConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RidePetSkinConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}
} 
