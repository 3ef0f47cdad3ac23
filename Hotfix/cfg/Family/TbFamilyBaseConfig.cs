/*
 * Reads a row count and then that many FamilyBaseConfig rows from the ByteBuf into a list.
 * TranslateText hands the translator to each one.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBaseConfig
{
    private readonly System.Collections.Generic.List<FamilyBaseConfig> _dataList;
    
    public TbFamilyBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyBaseConfig>();
        
        // Zero or a negative count yields an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBaseConfig _v;
            _v = FamilyBaseConfig.DeserializeFamilyBaseConfig(_buf);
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
