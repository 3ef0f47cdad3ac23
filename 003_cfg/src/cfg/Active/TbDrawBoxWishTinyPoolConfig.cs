namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishTinyPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DrawBoxWishTinyPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<DrawBoxWishTinyPoolConfig> _dataList;
    
    public TbDrawBoxWishTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DrawBoxWishTinyPoolConfig>();
        _dataList = new System.Collections.Generic.List<DrawBoxWishTinyPoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishTinyPoolConfig _v;
            _v = DrawBoxWishTinyPoolConfig.DeserializeDrawBoxWishTinyPoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, DrawBoxWishTinyPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<DrawBoxWishTinyPoolConfig> DataList => _dataList;

    public DrawBoxWishTinyPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishTinyPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishTinyPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
