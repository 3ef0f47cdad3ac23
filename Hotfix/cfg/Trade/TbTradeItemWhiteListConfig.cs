/*
 * Loads TradeItemWhiteListConfig rows from a ByteBuf. A size is read first, then that many rows
 * are built one after another through the row's static deserializer and appended to a private
 * list. TranslateText hands the translator to each row in that order.
 */
namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradeItemWhiteListConfig
{
    private readonly System.Collections.Generic.List<TradeItemWhiteListConfig> _dataList;
    
    public TbTradeItemWhiteListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TradeItemWhiteListConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradeItemWhiteListConfig _v;
            _v = TradeItemWhiteListConfig.DeserializeTradeItemWhiteListConfig(_buf);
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
