namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFiveCharKeyPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FiveCharKeyPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<FiveCharKeyPoolConfig> _dataList;
    
    public TbFiveCharKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FiveCharKeyPoolConfig>();
        _dataList = new System.Collections.Generic.List<FiveCharKeyPoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FiveCharKeyPoolConfig _v;
            _v = FiveCharKeyPoolConfig.DeserializeFiveCharKeyPoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FiveCharKeyPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FiveCharKeyPoolConfig> DataList => _dataList;

    public FiveCharKeyPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FiveCharKeyPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FiveCharKeyPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
