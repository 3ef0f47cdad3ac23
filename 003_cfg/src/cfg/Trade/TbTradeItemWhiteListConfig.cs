namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradeItemWhiteListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TradeItemWhiteListConfig> _dataMap;
    private readonly System.Collections.Generic.List<TradeItemWhiteListConfig> _dataList;
    
    public TbTradeItemWhiteListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TradeItemWhiteListConfig>();
        _dataList = new System.Collections.Generic.List<TradeItemWhiteListConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradeItemWhiteListConfig _v;
            _v = TradeItemWhiteListConfig.DeserializeTradeItemWhiteListConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TradeItemWhiteListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TradeItemWhiteListConfig> DataList => _dataList;

    public TradeItemWhiteListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TradeItemWhiteListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TradeItemWhiteListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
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
