/*
 * Builds a PetEquipBaseConfig table from a serialized buffer, storing rows in a read-order list
 * and in a dictionary by Id that reference the same objects. Resolve and TranslateText iterate the
 * list, giving each row the shared table map or translator.
 */
namespace cfg.Item {
public class TbPetEquipBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetEquipBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetEquipBaseConfig> _dataList;
    
    public TbPetEquipBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetEquipBaseConfig>();
        _dataList = new System.Collections.Generic.List<PetEquipBaseConfig>();
        
        // The size prefix sets how many records are read; zero leaves both collections empty and
        // every lookup returns null.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            PetEquipBaseConfig _v;
            _v = PetEquipBaseConfig.DeserializePetEquipBaseConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id causes Dictionary.Add to throw, aborting the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetEquipBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetEquipBaseConfig> DataList => _dataList;

    /// <summary>
    /// Returns null for a missing Id, the same as Get and the indexer.
    /// </summary>
    public PetEquipBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetEquipBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetEquipBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
