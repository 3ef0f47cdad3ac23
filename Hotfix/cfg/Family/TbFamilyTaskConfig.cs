/*
 * Reads a count, then that many FamilyTaskConfig rows, from the ByteBuf into a list. TranslateText
 * passes the translator to each row in order.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTaskConfig
{
    private readonly System.Collections.Generic.List<FamilyTaskConfig> _dataList;
    
    public TbFamilyTaskConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyTaskConfig>();
        
        // A count of zero or less leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTaskConfig _v;
            _v = FamilyTaskConfig.DeserializeFamilyTaskConfig(_buf);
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
