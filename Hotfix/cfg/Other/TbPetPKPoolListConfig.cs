/*
 * Deserializes PetPKPoolListConfig records into a list that keeps buffer order and a dictionary
 * indexed by Id. Resolve and TranslateText visit every record through the list.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbPetPKPoolListConfig
{
    private readonly Dictionary<int, PetPKPoolListConfig> _dataMap;
    private readonly List<PetPKPoolListConfig> _dataList;
    
    public TbPetPKPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, PetPKPoolListConfig>();
        _dataList = new List<PetPKPoolListConfig>();
        
        // With a leading size of 2, the loop runs for n = 2 and n = 1, reading exactly two
        // records.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetPKPoolListConfig _v;
            _v = PetPKPoolListConfig.DeserializePetPKPoolListConfig(_buf);
            _dataList.Add(_v);
            // The list gets the record before the map, but a duplicate Id throws here and no table
            // is returned.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, PetPKPoolListConfig> DataMap => _dataMap;
    public List<PetPKPoolListConfig> DataList => _dataList;

    /// <summary>
    /// No lookup throws on an unknown key; each returns null.
    /// </summary>
    public PetPKPoolListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetPKPoolListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetPKPoolListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
