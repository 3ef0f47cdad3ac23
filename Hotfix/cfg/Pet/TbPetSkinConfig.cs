/*
 * Reads PetSkinConfig rows from a ByteBuf into a list and indexes them by the pair of PetId and
 * SkinIndex. Resolve and TranslateText visit the rows in list order.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbPetSkinConfig
{
    private readonly System.Collections.Generic.List<PetSkinConfig> _dataList;
    private System.Collections.Generic.Dictionary<(int PetId, int SkinIndex ), PetSkinConfig> _dataMapUnion;

    public TbPetSkinConfig(ByteBuf _buf)
    {

        _dataList = new System.Collections.Generic.List<PetSkinConfig>();
        
        // A count of zero leaves both collections empty.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetSkinConfig _v;
            _v = PetSkinConfig.DeserializePetSkinConfig(_buf);
            _dataList.Add(_v);
        }
        
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int PetId, int SkinIndex ), PetSkinConfig>();
        foreach(var _v in _dataList)
        { 
            // Rows sharing PetId and SkinIndex make Add throw, so each pair must be unique.
            _dataMapUnion.Add((_v.PetId, _v.SkinIndex), _v); 
        }
    }

    public System.Collections.Generic.List<PetSkinConfig> DataList => _dataList;
    /// <summary>
    /// Both arguments must match: Get(2, 0) finds only the row with PetId 2 and SkinIndex 0, and
    /// otherwise returns null.
    /// </summary>
    public PetSkinConfig Get(int petId, int skinIndex) => _dataMapUnion.TryGetValue((petId, skinIndex), out var v) ? v : null;
    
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
