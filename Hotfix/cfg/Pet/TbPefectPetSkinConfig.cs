/*
 * Loads PefectPetSkinConfig rows from a byte buffer, keeping them in a list for translation and in
 * a dictionary keyed by Id for lookup.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPefectPetSkinConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PefectPetSkinConfig> _dataMap;
    private readonly System.Collections.Generic.List<PefectPetSkinConfig> _dataList;
    
    public TbPefectPetSkinConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PefectPetSkinConfig>();
        _dataList = new System.Collections.Generic.List<PefectPetSkinConfig>();
        
        // The count read first says how many rows follow. Zero leaves both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PefectPetSkinConfig _v;
            _v = PefectPetSkinConfig.DeserializePefectPetSkinConfig(_buf);
            _dataList.Add(_v);
            // Two rows with the same Id make Dictionary.Add throw, so the constructor fails.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// For an Id that has no row, the result is null.
    /// </summary>
    public PefectPetSkinConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
