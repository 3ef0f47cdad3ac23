/*
 * Reads a row count and then that many rows into a list in stored order, returns the list through
 * DataList, and passes TranslateText on to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCrystalHousePoolConfig
{
    private readonly System.Collections.Generic.List<CrystalHousePoolConfig> _dataList;
    
    public TbCrystalHousePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CrystalHousePoolConfig>();
        
        // Each pass consumes one row from the shared buffer; 0 or a negative count leaves the list
        // empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CrystalHousePoolConfig _v;
            _v = CrystalHousePoolConfig.DeserializeCrystalHousePoolConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the internal list, so changes made through it affect every other user of the table.
    /// </summary>
    public System.Collections.Generic.List<CrystalHousePoolConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
