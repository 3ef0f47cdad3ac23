/*
 * Reads a count-prefixed run of TradeTypeConfig rows from a ByteBuf into a list. DataList returns
 * that same list, so changes a caller makes to it are also what TranslateText walks.
 */
namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradeTypeConfig
{
    private readonly System.Collections.Generic.List<TradeTypeConfig> _dataList;
    
    public TbTradeTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TradeTypeConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradeTypeConfig _v;
            _v = TradeTypeConfig.DeserializeTradeTypeConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public System.Collections.Generic.List<TradeTypeConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
