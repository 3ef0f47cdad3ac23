/*
 * Builds the TradeStreetBaseConfig table from a ByteBuf: it reads a row count, then deserializes
 * that many rows back to back into a private list. TranslateText forwards the translator to each
 * stored row in turn.
 */
namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradeStreetBaseConfig
{
    private readonly System.Collections.Generic.List<TradeStreetBaseConfig> _dataList;
    
    public TbTradeStreetBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TradeStreetBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradeStreetBaseConfig _v;
            _v = TradeStreetBaseConfig.DeserializeTradeStreetBaseConfig(_buf);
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
