/*
 * Reads a count-prefixed run of TradeSubTypeConfig rows from a ByteBuf and stores each in a list,
 * in buffer order, and in a map by Id. DataMap exposes that map itself, not a copy, and
 * TranslateText walks the list.
 */
namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradeSubTypeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TradeSubTypeConfig> _dataMap;
    private readonly System.Collections.Generic.List<TradeSubTypeConfig> _dataList;
    
    public TbTradeSubTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TradeSubTypeConfig>();
        _dataList = new System.Collections.Generic.List<TradeSubTypeConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradeSubTypeConfig _v;
            _v = TradeSubTypeConfig.DeserializeTradeSubTypeConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, which stops the whole table load partway
            // through.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TradeSubTypeConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
