namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbApexWeekRankConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ApexWeekRankConfig> _dataMap;
    private readonly System.Collections.Generic.List<ApexWeekRankConfig> _dataList;
    
    public TbApexWeekRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ApexWeekRankConfig>();
        _dataList = new System.Collections.Generic.List<ApexWeekRankConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ApexWeekRankConfig _v;
            _v = ApexWeekRankConfig.DeserializeApexWeekRankConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ApexWeekRankConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ApexWeekRankConfig> DataList => _dataList;

    public ApexWeekRankConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ApexWeekRankConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ApexWeekRankConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
