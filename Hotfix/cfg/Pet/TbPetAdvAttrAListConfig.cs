/*
 * Reads PetAdvAttrAListConfig rows from a byte buffer into a list and an Id-keyed dictionary. The
 * dictionary is handed out for lookups, and the list feeds text translation.
 */
namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetAdvAttrAListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetAdvAttrAListConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetAdvAttrAListConfig> _dataList;
    
    public TbPetAdvAttrAListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetAdvAttrAListConfig>();
        _dataList = new System.Collections.Generic.List<PetAdvAttrAListConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetAdvAttrAListConfig _v;
            _v = PetAdvAttrAListConfig.DeserializePetAdvAttrAListConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw and stops the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the table's own dictionary, not a copy, so any change a caller makes to it is seen
    /// by every other user of this table.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PetAdvAttrAListConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
