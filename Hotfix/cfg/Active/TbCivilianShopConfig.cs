/*
 * Reads a count and then that many rows into a list in stored order, exposes it through DataList,
 * and passes TranslateText on to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCivilianShopConfig
{
    private readonly System.Collections.Generic.List<CivilianShopConfig> _dataList;
    
    public TbCivilianShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CivilianShopConfig>();
        
        // A count of 0 or less yields an empty list, never a null one.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CivilianShopConfig _v;
            _v = CivilianShopConfig.DeserializeCivilianShopConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the internal list itself, so a change made by one caller is visible to all others
    /// and to TranslateText.
    /// </summary>
    public System.Collections.Generic.List<CivilianShopConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
