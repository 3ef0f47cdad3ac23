namespace cfg.Title
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTitleGetsConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TitleGetsConfig> _dataMap;
    private readonly System.Collections.Generic.List<TitleGetsConfig> _dataList;
    
    public TbTitleGetsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TitleGetsConfig>();
        _dataList = new System.Collections.Generic.List<TitleGetsConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TitleGetsConfig _v;
            _v = TitleGetsConfig.DeserializeTitleGetsConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TitleGetsConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TitleGetsConfig> DataList => _dataList;

    public TitleGetsConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TitleGetsConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TitleGetsConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
