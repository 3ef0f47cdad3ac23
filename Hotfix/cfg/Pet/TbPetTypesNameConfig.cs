/*
 * Reads PetTypesNameConfig rows from a byte buffer into a list and a dictionary keyed by Id. It
 * exposes the dictionary, a null-returning lookup, and text translation over the list.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetTypesNameConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetTypesNameConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetTypesNameConfig> _dataList;
    
    public TbPetTypesNameConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetTypesNameConfig>();
        _dataList = new System.Collections.Generic.List<PetTypesNameConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetTypesNameConfig _v;
            _v = PetTypesNameConfig.DeserializePetTypesNameConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws if an Id appears twice, so the load fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetTypesNameConfig> DataMap => _dataMap;

    /// <summary>
    /// A missing Id yields null instead of an exception.
    /// </summary>
    public PetTypesNameConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
