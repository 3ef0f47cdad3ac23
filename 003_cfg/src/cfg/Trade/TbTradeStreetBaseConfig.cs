namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradeStreetBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TradeStreetBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<TradeStreetBaseConfig> _dataList;
    
    public TbTradeStreetBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TradeStreetBaseConfig>();
        _dataList = new System.Collections.Generic.List<TradeStreetBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradeStreetBaseConfig _v;
            _v = TradeStreetBaseConfig.DeserializeTradeStreetBaseConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TradeStreetBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TradeStreetBaseConfig> DataList => _dataList;

    public TradeStreetBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TradeStreetBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TradeStreetBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
