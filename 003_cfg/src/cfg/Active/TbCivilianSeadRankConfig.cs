namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCivilianSeadRankConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CivilianSeadRankConfig> _dataMap;
    private readonly System.Collections.Generic.List<CivilianSeadRankConfig> _dataList;
    
    public TbCivilianSeadRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CivilianSeadRankConfig>();
        _dataList = new System.Collections.Generic.List<CivilianSeadRankConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CivilianSeadRankConfig _v;
            _v = CivilianSeadRankConfig.DeserializeCivilianSeadRankConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CivilianSeadRankConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CivilianSeadRankConfig> DataList => _dataList;

    public CivilianSeadRankConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CivilianSeadRankConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CivilianSeadRankConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
