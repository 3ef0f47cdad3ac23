/*
 * Fills a list with FamilyBossConfig rows: a count is read first, then one row per count.
 * Translation is forwarded to each row.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBossConfig
{
    private readonly System.Collections.Generic.List<FamilyBossConfig> _dataList;
    
    public TbFamilyBossConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyBossConfig>();
        
        // A count of zero or less skips reading rows entirely.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBossConfig _v;
            _v = FamilyBossConfig.DeserializeFamilyBossConfig(_buf);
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
