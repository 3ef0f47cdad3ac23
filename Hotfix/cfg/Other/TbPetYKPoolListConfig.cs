/*
 * Loads PetYKPoolListConfig records from a byte buffer into a read-ordered list and an Id-keyed
 * dictionary. Lookups read the dictionary; Resolve and TranslateText pass the table dictionary or
 * translator to each record in list order.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbPetYKPoolListConfig
{
    private readonly Dictionary<int, PetYKPoolListConfig> _dataMap;
    private readonly List<PetYKPoolListConfig> _dataList;
    
    public TbPetYKPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, PetYKPoolListConfig>();
        _dataList = new List<PetYKPoolListConfig>();
        
        // For a size of 4 the loop reads four records, n falling 4, 3, 2, 1.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetYKPoolListConfig _v;
            _v = PetYKPoolListConfig.DeserializePetYKPoolListConfig(_buf);
            _dataList.Add(_v);
            // A second record with the same Id throws from Dictionary.Add.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// These return the table's own collections, so edits through them change the table.
    /// </summary>
    public Dictionary<int, PetYKPoolListConfig> DataMap => _dataMap;
    public List<PetYKPoolListConfig> DataList => _dataList;

    public PetYKPoolListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetYKPoolListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetYKPoolListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
