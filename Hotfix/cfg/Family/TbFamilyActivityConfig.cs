/*
 * Reads a count from the ByteBuf, then that many FamilyActivityConfig rows, into a list in buffer
 * order. TranslateText forwards the translator to each row.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyActivityConfig
{
    private readonly System.Collections.Generic.List<FamilyActivityConfig> _dataList;
    
    public TbFamilyActivityConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyActivityConfig>();
        
        // A count of zero or less leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyActivityConfig _v;
            _v = FamilyActivityConfig.DeserializeFamilyActivityConfig(_buf);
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
