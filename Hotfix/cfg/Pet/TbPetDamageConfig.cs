/*
 * Loads PetDamageConfig rows from a byte buffer into a list and a dictionary keyed by Id. The
 * dictionary is exposed whole, and the list drives text translation.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetDamageConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetDamageConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetDamageConfig> _dataList;
    
    public TbPetDamageConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetDamageConfig>();
        _dataList = new System.Collections.Generic.List<PetDamageConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetDamageConfig _v;
            _v = PetDamageConfig.DeserializePetDamageConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws when an Id repeats, ending the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Hands out the table's own dictionary. Its indexer throws KeyNotFoundException for a missing
    /// Id, while TryGetValue does not.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetDamageConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
