namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCommTechConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CommTechConfig> _dataMap;
    private readonly System.Collections.Generic.List<CommTechConfig> _dataList;
    
    public TbCommTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CommTechConfig>();
        _dataList = new System.Collections.Generic.List<CommTechConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CommTechConfig _v;
            _v = CommTechConfig.DeserializeCommTechConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CommTechConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CommTechConfig> DataList => _dataList;

    public CommTechConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommTechConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommTechConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
