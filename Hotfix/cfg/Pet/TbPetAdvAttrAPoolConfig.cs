/*
 * Holds PetAdvAttrAPoolConfig rows read from a byte buffer in stored order and forwards a text
 * translator to each one.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetAdvAttrAPoolConfig
{
    private readonly System.Collections.Generic.List<PetAdvAttrAPoolConfig> _dataList;
    
    public TbPetAdvAttrAPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetAdvAttrAPoolConfig>();
        
        // Rows are read back to back, one per unit of the leading count. Nothing is indexed by Id,
        // and no accessor exposes the list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetAdvAttrAPoolConfig _v;
            _v = PetAdvAttrAPoolConfig.DeserializePetAdvAttrAPoolConfig(_buf);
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
