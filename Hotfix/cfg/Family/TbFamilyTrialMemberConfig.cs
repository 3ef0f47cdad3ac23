/*
 * Holds FamilyTrialMemberConfig rows read from a buffer. Construction reads a count and then
 * exactly that many rows from the buffer's current position, which leaves the buffer just past the
 * table. TranslateText walks the same list.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTrialMemberConfig
{
    private readonly System.Collections.Generic.List<FamilyTrialMemberConfig> _dataList;
    
    public TbFamilyTrialMemberConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyTrialMemberConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTrialMemberConfig _v;
            _v = FamilyTrialMemberConfig.DeserializeFamilyTrialMemberConfig(_buf);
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
