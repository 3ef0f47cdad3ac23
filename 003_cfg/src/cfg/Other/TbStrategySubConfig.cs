namespace cfg.Other
{
/// <summary>
/// Rows keyed by SubId.
/// </summary>
public class TbStrategySubConfig
{
    private readonly System.Collections.Generic.Dictionary<int, StrategySubConfig> _dataMap;
    private readonly System.Collections.Generic.List<StrategySubConfig> _dataList;
    
    public TbStrategySubConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, StrategySubConfig>();
        _dataList = new System.Collections.Generic.List<StrategySubConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            StrategySubConfig _v;
            _v = StrategySubConfig.DeserializeStrategySubConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.SubId, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, StrategySubConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<StrategySubConfig> DataList => _dataList;

    public StrategySubConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public StrategySubConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public StrategySubConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
