namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDrawBoxWishHopePoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DrawBoxWishHopePoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<DrawBoxWishHopePoolConfig> _dataList;
    
    public TbDrawBoxWishHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DrawBoxWishHopePoolConfig>();
        _dataList = new System.Collections.Generic.List<DrawBoxWishHopePoolConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DrawBoxWishHopePoolConfig _v;
            _v = DrawBoxWishHopePoolConfig.DeserializeDrawBoxWishHopePoolConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, DrawBoxWishHopePoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<DrawBoxWishHopePoolConfig> DataList => _dataList;

    public DrawBoxWishHopePoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishHopePoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DrawBoxWishHopePoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
