/*
 * Reads PetUpStarMabyConfig rows from a ByteBuf into a list in stream order and into a dictionary
 * by Id, then forwards Resolve and TranslateText to every row.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbPetUpStarMabyConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetUpStarMabyConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetUpStarMabyConfig> _dataList;
    
    public TbPetUpStarMabyConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetUpStarMabyConfig>();
        _dataList = new System.Collections.Generic.List<PetUpStarMabyConfig>();
        
        // Each iteration deserializes one row and records it in both collections.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetUpStarMabyConfig _v;
            _v = PetUpStarMabyConfig.DeserializePetUpStarMabyConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so the table fails to load rather than
            // keeping one of the duplicates.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// DataMap and DataList expose the same row objects through two views.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetUpStarMabyConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetUpStarMabyConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer share one body and return null for an absent Id.
    /// </summary>
    public PetUpStarMabyConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetUpStarMabyConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetUpStarMabyConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}

}
