/*
 * Fills a private list with TradeStreetImageConfig rows read from a ByteBuf. A leading size sets
 * how many rows follow, and each row is read right after the previous one. TranslateText calls
 * each row's TranslateText in list order.
 */
namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradeStreetImageConfig
{
    private readonly System.Collections.Generic.List<TradeStreetImageConfig> _dataList;
    
    public TbTradeStreetImageConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TradeStreetImageConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradeStreetImageConfig _v;
            _v = TradeStreetImageConfig.DeserializeTradeStreetImageConfig(_buf);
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
