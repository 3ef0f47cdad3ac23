/*
 * Reads PetResetRateConfig rows from a byte buffer into a private list in stored order and
 * forwards a text translator to each row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetResetRateConfig
{
    private readonly System.Collections.Generic.List<PetResetRateConfig> _dataList;
    
    public TbPetResetRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetResetRateConfig>();
        
        // The count read first bounds the loop, and each iteration consumes one row. No lookup by
        // Id is kept.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetResetRateConfig _v;
            _v = PetResetRateConfig.DeserializePetResetRateConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
