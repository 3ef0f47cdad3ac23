/*
 * Holds PetMergeGearPartConfig rows read from a byte buffer in a private list and forwards a text
 * translator to each row.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetMergeGearPartConfig
{
    private readonly System.Collections.Generic.List<PetMergeGearPartConfig> _dataList;
    
    public TbPetMergeGearPartConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetMergeGearPartConfig>();
        
        // The leading count sets the number of rows. A count of zero leaves the table empty, and
        // there is no keyed lookup.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetMergeGearPartConfig _v;
            _v = PetMergeGearPartConfig.DeserializePetMergeGearPartConfig(_buf);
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
