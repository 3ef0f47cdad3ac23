/*
 * Reads PetExchangeGearPartConfig rows from a byte buffer into a list, keeping buffer order, and
 * lets callers run a text translator over all of them.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetExchangeGearPartConfig
{
    private readonly System.Collections.Generic.List<PetExchangeGearPartConfig> _dataList;
    
    public TbPetExchangeGearPartConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetExchangeGearPartConfig>();
        
        // Rows follow the count with nothing between them, so each deserialize call must consume
        // exactly one row.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetExchangeGearPartConfig _v;
            _v = PetExchangeGearPartConfig.DeserializePetExchangeGearPartConfig(_buf);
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
