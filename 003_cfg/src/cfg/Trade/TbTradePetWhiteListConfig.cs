namespace cfg.Trade
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTradePetWhiteListConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TradePetWhiteListConfig> _dataMap;
    private readonly System.Collections.Generic.List<TradePetWhiteListConfig> _dataList;
    
    public TbTradePetWhiteListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TradePetWhiteListConfig>();
        _dataList = new System.Collections.Generic.List<TradePetWhiteListConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TradePetWhiteListConfig _v;
            _v = TradePetWhiteListConfig.DeserializeTradePetWhiteListConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TradePetWhiteListConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TradePetWhiteListConfig> DataList => _dataList;

    public TradePetWhiteListConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TradePetWhiteListConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TradePetWhiteListConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
