/*
 * Reads a row count followed by that many rows into a list in stored order, exposes the list
 * through DataList, and passes TranslateText on to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows in file order.
/// </summary>
public class TbChristmas2025TimesConfig
{
    private readonly System.Collections.Generic.List<Christmas2025TimesConfig> _dataList;
    
    public TbChristmas2025TimesConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<Christmas2025TimesConfig>();
        
        // The loop counts down from the stored size, e.g. 2 gives two reads, and each read
        // consumes one whole row from the shared buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            Christmas2025TimesConfig _v;
            _v = Christmas2025TimesConfig.DeserializeChristmas2025TimesConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Hands out the same list instance, in stored order.
    /// </summary>
    public System.Collections.Generic.List<Christmas2025TimesConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
