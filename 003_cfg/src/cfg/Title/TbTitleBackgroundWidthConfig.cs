namespace cfg.Title
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTitleBackgroundWidthConfig
{
    private readonly System.Collections.Generic.Dictionary<int, TitleBackgroundWidthConfig> _dataMap;
    private readonly System.Collections.Generic.List<TitleBackgroundWidthConfig> _dataList;
    
    public TbTitleBackgroundWidthConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, TitleBackgroundWidthConfig>();
        _dataList = new System.Collections.Generic.List<TitleBackgroundWidthConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TitleBackgroundWidthConfig _v;
            _v = TitleBackgroundWidthConfig.DeserializeTitleBackgroundWidthConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, TitleBackgroundWidthConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<TitleBackgroundWidthConfig> DataList => _dataList;

    public TitleBackgroundWidthConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TitleBackgroundWidthConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public TitleBackgroundWidthConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
