/*
 * Loads PetMatConfig rows from a byte buffer into a list and an Id-keyed dictionary. The list is
 * exposed for iteration and drives text translation, while the dictionary is reached through a
 * lookup that returns null on a miss.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetMatConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetMatConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetMatConfig> _dataList;
    
    public TbPetMatConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetMatConfig>();
        _dataList = new System.Collections.Generic.List<PetMatConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetMatConfig _v;
            _v = PetMatConfig.DeserializePetMatConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, and the load fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.List<PetMatConfig> DataList => _dataList;

    /// <summary>
    /// Yields null for an unknown Id instead of throwing.
    /// </summary>
    public PetMatConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
