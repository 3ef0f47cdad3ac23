/*
 * Loads FamilyBankLevelConfig rows into a list by first reading how many follow, then
 * deserializing each in turn. Translation is passed on to every row.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBankLevelConfig
{
    private readonly System.Collections.Generic.List<FamilyBankLevelConfig> _dataList;
    
    public TbFamilyBankLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyBankLevelConfig>();
        
        // Each pass consumes one row's bytes, so the rows end up in the same order as the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBankLevelConfig _v;
            _v = FamilyBankLevelConfig.DeserializeFamilyBankLevelConfig(_buf);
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
