/*
 * Reads PetBondListConfig rows from a byte buffer and indexes them by BondId rather than Id. Both
 * the dictionary and the list are exposed to callers, and the list is used for text translation.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by BondId.
/// </summary>
public class TbPetBondListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetBondListConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetBondListConfig> _dataList;
    
    public TbPetBondListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetBondListConfig>();
        _dataList = new System.Collections.Generic.List<PetBondListConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetBondListConfig _v;
            _v = PetBondListConfig.DeserializePetBondListConfig(_buf);
            _dataList.Add(_v);
            // The key is BondId, so two rows sharing a BondId make Dictionary.Add throw.
            _dataMap.Add(_v.BondId, _v);
        }
    }

    /// <summary>
    /// Both accessors return the live collections, so a caller's edit to one is not mirrored in the
    /// other.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetBondListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetBondListConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
