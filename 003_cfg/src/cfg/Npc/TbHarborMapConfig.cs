namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbHarborMapConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HarborMapConfig> _dataMap;
    private readonly System.Collections.Generic.List<HarborMapConfig> _dataList;
    
    public TbHarborMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HarborMapConfig>();
        _dataList = new System.Collections.Generic.List<HarborMapConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HarborMapConfig _v;
            _v = HarborMapConfig.DeserializeHarborMapConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HarborMapConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HarborMapConfig> DataList => _dataList;

    public HarborMapConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HarborMapConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HarborMapConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
