/*
 * Keeps PetExchangeGearNpcConfig rows read from a byte buffer in a private list and sends a text
 * translator to each of them.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetExchangeGearNpcConfig
{
    private readonly System.Collections.Generic.List<PetExchangeGearNpcConfig> _dataList;
    
    public TbPetExchangeGearNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetExchangeGearNpcConfig>();
        
        // One row is deserialized for each unit of the leading count. A zero count gives an empty
        // list, and no lookup exists.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetExchangeGearNpcConfig _v;
            _v = PetExchangeGearNpcConfig.DeserializePetExchangeGearNpcConfig(_buf);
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
