/*
 * Loads FamilyBattleTalkListConfig rows from a ByteBuf after their count into a private list and
 * passes a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBattleTalkListConfig
{
    private readonly System.Collections.Generic.List<FamilyBattleTalkListConfig> _dataList;
    
    public TbFamilyBattleTalkListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyBattleTalkListConfig>();
        
        // One row is read per iteration in buffer order; a count of zero reads none.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBattleTalkListConfig _v;
            _v = FamilyBattleTalkListConfig.DeserializeFamilyBattleTalkListConfig(_buf);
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
