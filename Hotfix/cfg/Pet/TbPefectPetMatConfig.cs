/*
 * Reads PefectPetMatConfig rows from a byte buffer into both a list and an Id-keyed dictionary. It
 * then serves lookups by Id and forwards a text translator to every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPefectPetMatConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PefectPetMatConfig> _dataMap;
    private readonly System.Collections.Generic.List<PefectPetMatConfig> _dataList;
    
    public TbPefectPetMatConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PefectPetMatConfig>();
        _dataList = new System.Collections.Generic.List<PefectPetMatConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PefectPetMatConfig _v;
            _v = PefectPetMatConfig.DeserializePefectPetMatConfig(_buf);
            // List and map are filled in the same step, so both hold the same row objects.
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, which aborts the whole load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns null rather than throwing when no row has the key.
    /// </summary>
    public PefectPetMatConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
