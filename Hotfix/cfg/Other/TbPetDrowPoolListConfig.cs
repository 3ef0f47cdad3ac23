/*
 * Reads PetDrowPoolListConfig records from a byte buffer into a list, in read order, and a
 * dictionary keyed by Id; lookups use the dictionary, while Resolve and TranslateText walk the
 * list.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbPetDrowPoolListConfig
{
    private readonly Dictionary<int, PetDrowPoolListConfig> _dataMap;
    private readonly List<PetDrowPoolListConfig> _dataList;
    
    public TbPetDrowPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, PetDrowPoolListConfig>();
        _dataList = new List<PetDrowPoolListConfig>();
        
        // The leading size is the record count: 3 reads three records, and 0 leaves both
        // collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetDrowPoolListConfig _v;
            _v = PetDrowPoolListConfig.DeserializePetDrowPoolListConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, failing the whole constructor.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, PetDrowPoolListConfig> DataMap => _dataMap;
    public List<PetDrowPoolListConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null for a missing key instead of throwing.
    /// </summary>
    public PetDrowPoolListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetDrowPoolListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetDrowPoolListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
