/*
 * Reads PetExchangeConfig rows from a byte buffer into a list, exposes that list in stored order,
 * and forwards a text translator to each row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetExchangeConfig
{
    private readonly System.Collections.Generic.List<PetExchangeConfig> _dataList;
    
    public TbPetExchangeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetExchangeConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetExchangeConfig _v;
            _v = PetExchangeConfig.DeserializePetExchangeConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the list itself, not a copy, so its order matches the buffer and any change a caller
    /// makes is shared.
    /// </summary>
    public System.Collections.Generic.List<PetExchangeConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
