/*
 * Reads FamilyTrialPublicConfig rows from a buffer into a list in their stored order and passes a
 * translator to each. Nothing here exposes the list or indexes it by Id.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTrialPublicConfig
{
    private readonly System.Collections.Generic.List<FamilyTrialPublicConfig> _dataList;
    
    public TbFamilyTrialPublicConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyTrialPublicConfig>();
        
        // A count of zero or less skips the loop and gives an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTrialPublicConfig _v;
            _v = FamilyTrialPublicConfig.DeserializeFamilyTrialPublicConfig(_buf);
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
