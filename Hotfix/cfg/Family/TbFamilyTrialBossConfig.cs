/*
 * Deserializes FamilyTrialBossConfig rows into a private list when constructed and later applies a
 * translator to each row, in the order the rows were read.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTrialBossConfig
{
    private readonly System.Collections.Generic.List<FamilyTrialBossConfig> _dataList;
    
    public TbFamilyTrialBossConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyTrialBossConfig>();
        
        // The loop counts down from the size read first, so a count of zero leaves the list empty
        // and each pass consumes exactly one row.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTrialBossConfig _v;
            _v = FamilyTrialBossConfig.DeserializeFamilyTrialBossConfig(_buf);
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
