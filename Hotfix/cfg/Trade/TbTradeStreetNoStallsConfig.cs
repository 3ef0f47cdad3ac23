/*
 * Reads a count and then that many TradeStreetNoStallsConfig rows from a ByteBuf, keeping them in
 * a private list in the order they were read. TranslateText forwards the translator to each row,
 * and a count of zero leaves the table empty.
 */
namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradeStreetNoStallsConfig
{
    private readonly System.Collections.Generic.List<TradeStreetNoStallsConfig> _dataList;
    
    public TbTradeStreetNoStallsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TradeStreetNoStallsConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradeStreetNoStallsConfig _v;
            _v = TradeStreetNoStallsConfig.DeserializeTradeStreetNoStallsConfig(_buf);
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
