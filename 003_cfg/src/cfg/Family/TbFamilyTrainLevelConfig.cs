namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTrainLevelConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyTrainLevelConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyTrainLevelConfig> _dataList;
    
    public TbFamilyTrainLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyTrainLevelConfig>();
        _dataList = new System.Collections.Generic.List<FamilyTrainLevelConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTrainLevelConfig _v;
            _v = FamilyTrainLevelConfig.DeserializeFamilyTrainLevelConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyTrainLevelConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyTrainLevelConfig> DataList => _dataList;

    public FamilyTrainLevelConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyTrainLevelConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyTrainLevelConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
