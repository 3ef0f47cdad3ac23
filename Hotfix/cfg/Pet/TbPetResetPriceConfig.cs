/*
 * Loads PetResetPriceConfig rows from a byte buffer into a list and an Id-keyed dictionary. It
 * exposes the dictionary, a lookup that returns null on a miss, and text translation over the
 * list.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetResetPriceConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetResetPriceConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetResetPriceConfig> _dataList;
    
    public TbPetResetPriceConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetResetPriceConfig>();
        _dataList = new System.Collections.Generic.List<PetResetPriceConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetResetPriceConfig _v;
            _v = PetResetPriceConfig.DeserializePetResetPriceConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id makes Dictionary.Add throw and aborts the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// This is the live dictionary, and its indexer throws for a missing Id.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetResetPriceConfig> DataMap => _dataMap;

    /// <summary>
    /// A key with no row gives null here rather than an exception.
    /// </summary>
    public PetResetPriceConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
