/*
 * Loads PetRandAttrRateConfig rows from a byte buffer into a list, exposes that list, and forwards
 * a text translator to each row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetRandAttrRateConfig
{
    private readonly System.Collections.Generic.List<PetRandAttrRateConfig> _dataList;
    
    public TbPetRandAttrRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetRandAttrRateConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetRandAttrRateConfig _v;
            _v = PetRandAttrRateConfig.DeserializePetRandAttrRateConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the list itself, in the order read from the buffer. There is no lookup by Id, so
    /// callers must search or iterate it.
    /// </summary>
    public System.Collections.Generic.List<PetRandAttrRateConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
