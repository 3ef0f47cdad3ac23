/*
 * Reads PetMutationHeloConfig rows from a byte buffer into a list in stored order and passes a
 * text translator to every row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetMutationHeloConfig
{
    private readonly System.Collections.Generic.List<PetMutationHeloConfig> _dataList;
    
    public TbPetMutationHeloConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetMutationHeloConfig>();
        
        // The count read first drives the loop, and each row is read straight after the previous
        // one. Nothing is exposed for lookup.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetMutationHeloConfig _v;
            _v = PetMutationHeloConfig.DeserializePetMutationHeloConfig(_buf);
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
