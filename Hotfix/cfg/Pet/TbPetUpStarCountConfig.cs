/*
 * Reads PetUpStarCountConfig rows from a ByteBuf, keeping a list in stream order and a dictionary
 * keyed by Id. Resolve and TranslateText are passed to each row in list order.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbPetUpStarCountConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetUpStarCountConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetUpStarCountConfig> _dataList;
    
    public TbPetUpStarCountConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetUpStarCountConfig>();
        _dataList = new System.Collections.Generic.List<PetUpStarCountConfig>();
        
        // The loop runs once per stored row; a count of zero or less leaves the table empty.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetUpStarCountConfig _v;
            _v = PetUpStarCountConfig.DeserializePetUpStarCountConfig(_buf);
            _dataList.Add(_v);
            // Adding a second row with an Id already present throws, so Ids must be unique.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// These return the table's own collections, not copies.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetUpStarCountConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetUpStarCountConfig> DataList => _dataList;

    /// <summary>
    /// A missing Id gives null from each of the three lookups.
    /// </summary>
    public PetUpStarCountConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetUpStarCountConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetUpStarCountConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;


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
