/*
 * Reads PetRideUpgradeConfig rows from a ByteBuf into a list, then builds a dictionary keyed by
 * the (Id, Level) pair so Get can find one row from both values. Resolve and TranslateText forward
 * to each row.
 */
namespace cfg.Pet
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbPetRideUpgradeConfig
{
    private readonly System.Collections.Generic.List<PetRideUpgradeConfig> _dataList;
    private System.Collections.Generic.Dictionary<(int Id, int Level ), PetRideUpgradeConfig> _dataMapUnion;

    public TbPetRideUpgradeConfig(ByteBuf _buf)
    {

        _dataList = new System.Collections.Generic.List<PetRideUpgradeConfig>();
        
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetRideUpgradeConfig _v;
            _v = PetRideUpgradeConfig.DeserializePetRideUpgradeConfig(_buf);
            _dataList.Add(_v);
        }
        
        // The map is built only after every row is read, from the finished list.
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int Id, int Level ), PetRideUpgradeConfig>();
        foreach(var _v in _dataList)
        { 
            // A second row with the same Id and Level makes Add throw.
            _dataMapUnion.Add((_v.Id, _v.Level), _v); 
        }
    }

    public System.Collections.Generic.List<PetRideUpgradeConfig> DataList => _dataList;
    /// <summary>
    /// Gives null when no row matches both values.
    /// </summary>
    public PetRideUpgradeConfig Get(int id, int level) => _dataMapUnion.TryGetValue((id, level), out var v) ? v : null;
    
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
