/*
 * Fills a list with FamilyExperienceConfig rows, reading a count first and then one row per count
 * from the same ByteBuf. Translation is passed to each row.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyExperienceConfig
{
    private readonly System.Collections.Generic.List<FamilyExperienceConfig> _dataList;
    
    public TbFamilyExperienceConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyExperienceConfig>();
        
        // A count of zero or less skips the loop.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyExperienceConfig _v;
            _v = FamilyExperienceConfig.DeserializeFamilyExperienceConfig(_buf);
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
