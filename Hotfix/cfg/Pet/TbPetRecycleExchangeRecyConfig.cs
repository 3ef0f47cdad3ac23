/*
 * Holds PetRecycleExchangeRecyConfig rows read from a byte buffer in a private list and sends a
 * text translator to every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetRecycleExchangeRecyConfig
{
    private readonly System.Collections.Generic.List<PetRecycleExchangeRecyConfig> _dataList;
    
    public TbPetRecycleExchangeRecyConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetRecycleExchangeRecyConfig>();
        
        // The leading count gives the number of rows, which are read back to back. A zero count
        // leaves the list empty, and no accessor exposes it.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetRecycleExchangeRecyConfig _v;
            _v = PetRecycleExchangeRecyConfig.DeserializePetRecycleExchangeRecyConfig(_buf);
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
