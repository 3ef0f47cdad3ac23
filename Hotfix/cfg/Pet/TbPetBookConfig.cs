/*
 * Builds a list and an Id-keyed dictionary of PetBookConfig rows from a byte buffer. It answers
 * lookups by Id and forwards a text translator to every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetBookConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetBookConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetBookConfig> _dataList;
    
    public TbPetBookConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetBookConfig>();
        _dataList = new System.Collections.Generic.List<PetBookConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetBookConfig _v;
            _v = PetBookConfig.DeserializePetBookConfig(_buf);
            _dataList.Add(_v);
            // A duplicated Id makes Dictionary.Add throw, and the table is not built.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// A missing key yields null, so callers must check before using the row.
    /// </summary>
    public PetBookConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
