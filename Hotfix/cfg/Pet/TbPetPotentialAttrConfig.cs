/*
 * Keeps PetPotentialAttrConfig rows from a byte buffer in a list, in buffer order, and lets
 * callers apply a text translator to each row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetPotentialAttrConfig
{
    private readonly System.Collections.Generic.List<PetPotentialAttrConfig> _dataList;
    
    public TbPetPotentialAttrConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetPotentialAttrConfig>();
        
        // One row is read per unit of the leading count. Zero rows is valid and makes
        // TranslateText a no-op.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetPotentialAttrConfig _v;
            _v = PetPotentialAttrConfig.DeserializePetPotentialAttrConfig(_buf);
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
