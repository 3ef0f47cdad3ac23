/*
 * Turns a byte buffer into a PetSoltRandPoolConfig table, adding each record to a list in read
 * order and to a dictionary under its Id. Keyed lookups use the dictionary; Resolve and
 * TranslateText iterate the list.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbPetSoltRandPoolConfig
{
    private readonly Dictionary<int, PetSoltRandPoolConfig> _dataMap;
    private readonly List<PetSoltRandPoolConfig> _dataList;
    
    public TbPetSoltRandPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, PetSoltRandPoolConfig>();
        _dataList = new List<PetSoltRandPoolConfig>();
        
        // ReadSize supplies the count; zero records gives an empty table rather than an error.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetSoltRandPoolConfig _v;
            _v = PetSoltRandPoolConfig.DeserializePetSoltRandPoolConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add rejects a repeated Id with an exception, so keys must be unique.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, PetSoltRandPoolConfig> DataMap => _dataMap;
    public List<PetSoltRandPoolConfig> DataList => _dataList;

    /// <summary>
    /// Returns null when the key is absent; Get and the indexer do the same.
    /// </summary>
    public PetSoltRandPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetSoltRandPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetSoltRandPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
