/*
 * Reads PetRideActivitConfig rows from a ByteBuf, storing them in stream order in a list and by Id
 * in a dictionary. Resolve and TranslateText are forwarded to each row.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbPetRideActivitConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetRideActivitConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetRideActivitConfig> _dataList;
    
    public TbPetRideActivitConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetRideActivitConfig>();
        _dataList = new System.Collections.Generic.List<PetRideActivitConfig>();
        
        // The stored row count is read once to start the loop, which then counts down to zero.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetRideActivitConfig _v;
            _v = PetRideActivitConfig.DeserializePetRideActivitConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add rejects a repeated Id with an exception, so no partial table is
            // returned.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetRideActivitConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetRideActivitConfig> DataList => _dataList;

    /// <summary>
    /// Missing Ids yield null from all three lookups, so callers must check the result.
    /// </summary>
    public PetRideActivitConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetRideActivitConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetRideActivitConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;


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
