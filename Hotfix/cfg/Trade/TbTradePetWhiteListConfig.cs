/*
 * Reads a size from the ByteBuf and then builds that many TradePetWhiteListConfig rows in
 * sequence, appending each to a private list. The table has no lookup, and TranslateText passes
 * the translator to the rows in buffer order.
 */
namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradePetWhiteListConfig
{
    private readonly System.Collections.Generic.List<TradePetWhiteListConfig> _dataList;
    
    public TbTradePetWhiteListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TradePetWhiteListConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradePetWhiteListConfig _v;
            _v = TradePetWhiteListConfig.DeserializeTradePetWhiteListConfig(_buf);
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
