namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbWorldMapConfig
{
    private readonly System.Collections.Generic.Dictionary<int, WorldMapConfig> _dataMap;
    private readonly System.Collections.Generic.List<WorldMapConfig> _dataList;
    
    public TbWorldMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, WorldMapConfig>();
        _dataList = new System.Collections.Generic.List<WorldMapConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WorldMapConfig _v;
            _v = WorldMapConfig.DeserializeWorldMapConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, WorldMapConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<WorldMapConfig> DataList => _dataList;

    public WorldMapConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WorldMapConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public WorldMapConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
