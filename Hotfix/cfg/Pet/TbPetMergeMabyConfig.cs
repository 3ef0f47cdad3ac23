/*
 * Loads PetMergeMabyConfig rows from a byte buffer into a list and a dictionary keyed by Id. The
 * dictionary is exposed for lookups, and text is translated through the list.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetMergeMabyConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetMergeMabyConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetMergeMabyConfig> _dataList;
    
    public TbPetMergeMabyConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetMergeMabyConfig>();
        _dataList = new System.Collections.Generic.List<PetMergeMabyConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetMergeMabyConfig _v;
            _v = PetMergeMabyConfig.DeserializePetMergeMabyConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws when two rows share an Id, so the load stops there.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// The returned dictionary is the table's own, and a caller's edits to it are not mirrored in
    /// the list.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetMergeMabyConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
