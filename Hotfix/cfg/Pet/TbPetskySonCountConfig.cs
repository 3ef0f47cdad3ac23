/*
 * Keeps PetskySonCountConfig rows read from a byte buffer in a private list and forwards a text
 * translator to each one.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetskySonCountConfig
{
    private readonly System.Collections.Generic.List<PetskySonCountConfig> _dataList;
    
    public TbPetskySonCountConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetskySonCountConfig>();
        
        // One row is read for each unit of the leading count. Zero leaves the list empty, and
        // there is no keyed access.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetskySonCountConfig _v;
            _v = PetskySonCountConfig.DeserializePetskySonCountConfig(_buf);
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
