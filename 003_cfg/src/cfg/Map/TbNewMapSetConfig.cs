namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbNewMapSetConfig
{
    private readonly System.Collections.Generic.Dictionary<int, NewMapSetConfig> _dataMap;
    private readonly System.Collections.Generic.List<NewMapSetConfig> _dataList;
    
    public TbNewMapSetConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, NewMapSetConfig>();
        _dataList = new System.Collections.Generic.List<NewMapSetConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NewMapSetConfig _v;
            _v = NewMapSetConfig.DeserializeNewMapSetConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, NewMapSetConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<NewMapSetConfig> DataList => _dataList;

    public NewMapSetConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NewMapSetConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NewMapSetConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
