/*
 * Builds a PetJKPoolListConfig table from a byte buffer, holding each record twice: in a list in
 * buffer order and in a dictionary keyed by Id. Resolve and TranslateText forward to every record
 * in list order.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbPetJKPoolListConfig
{
    private readonly Dictionary<int, PetJKPoolListConfig> _dataMap;
    private readonly List<PetJKPoolListConfig> _dataList;
    
    public TbPetJKPoolListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, PetJKPoolListConfig>();
        _dataList = new List<PetJKPoolListConfig>();
        
        // The loop counts down from the size read first; a size of 0 or less reads nothing.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetJKPoolListConfig _v;
            _v = PetJKPoolListConfig.DeserializePetJKPoolListConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique, since Dictionary.Add throws on a duplicate.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, PetJKPoolListConfig> DataMap => _dataMap;
    public List<PetJKPoolListConfig> DataList => _dataList;

    /// <summary>
    /// A missing key yields null here, as in Get and the indexer.
    /// </summary>
    public PetJKPoolListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetJKPoolListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetJKPoolListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
