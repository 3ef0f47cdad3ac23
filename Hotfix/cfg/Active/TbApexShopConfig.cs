/*
 * Reads a count-prefixed run of rows into a list in stored order and hands out that same list
 * through DataList.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbApexShopConfig
{
    private readonly System.Collections.Generic.List<ApexShopConfig> _dataList;
    
    public TbApexShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<ApexShopConfig>();
        
        // Each pass reads one whole row and advances the shared buffer, so the rows come out in
        // their stored order.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ApexShopConfig _v;
            _v = ApexShopConfig.DeserializeApexShopConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the internal list itself, so any change made through it is also seen by
    /// TranslateText and by every other caller.
    /// </summary>
    public System.Collections.Generic.List<ApexShopConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
