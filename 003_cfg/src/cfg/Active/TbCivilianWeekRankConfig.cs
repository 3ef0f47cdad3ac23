namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCivilianWeekRankConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CivilianWeekRankConfig> _dataMap;
    private readonly System.Collections.Generic.List<CivilianWeekRankConfig> _dataList;
    
    public TbCivilianWeekRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CivilianWeekRankConfig>();
        _dataList = new System.Collections.Generic.List<CivilianWeekRankConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CivilianWeekRankConfig _v;
            _v = CivilianWeekRankConfig.DeserializeCivilianWeekRankConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CivilianWeekRankConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CivilianWeekRankConfig> DataList => _dataList;

    public CivilianWeekRankConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CivilianWeekRankConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CivilianWeekRankConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
