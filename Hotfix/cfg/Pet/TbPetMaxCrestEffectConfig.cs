/*
 * Reads PetMaxCrestEffectConfig rows from a byte buffer into a list and an Id-keyed dictionary. It
 * offers both collections directly, a lookup that returns null on a miss, and text translation
 * over every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetMaxCrestEffectConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetMaxCrestEffectConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetMaxCrestEffectConfig> _dataList;
    
    public TbPetMaxCrestEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetMaxCrestEffectConfig>();
        _dataList = new System.Collections.Generic.List<PetMaxCrestEffectConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetMaxCrestEffectConfig _v;
            _v = PetMaxCrestEffectConfig.DeserializePetMaxCrestEffectConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a second row with the same Id.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// These return the live collections. DataMap's indexer throws on a missing Id, while
    /// GetOrDefault returns null for it.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetMaxCrestEffectConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetMaxCrestEffectConfig> DataList => _dataList;

    public PetMaxCrestEffectConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
