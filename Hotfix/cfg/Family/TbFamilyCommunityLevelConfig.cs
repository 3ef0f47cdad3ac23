/*
 * Loads FamilyCommunityLevelConfig rows from a ByteBuf by reading a count and then deserializing
 * that many rows into a list. Translation is forwarded to each row in list order.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyCommunityLevelConfig
{
    private readonly System.Collections.Generic.List<FamilyCommunityLevelConfig> _dataList;
    
    public TbFamilyCommunityLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyCommunityLevelConfig>();
        
        // A count of zero or less gives an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyCommunityLevelConfig _v;
            _v = FamilyCommunityLevelConfig.DeserializeFamilyCommunityLevelConfig(_buf);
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
