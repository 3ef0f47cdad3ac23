/*
 * Reads EasterEggBaseConfig rows from a ByteBuf, count first, into a private list and hands a
 * translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbEasterEggBaseConfig
{
    private readonly System.Collections.Generic.List<EasterEggBaseConfig> _dataList;
    
    public TbEasterEggBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<EasterEggBaseConfig>();
        
        // Rows are appended in buffer order; a zero count leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EasterEggBaseConfig _v;
            _v = EasterEggBaseConfig.DeserializeEasterEggBaseConfig(_buf);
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
