namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyDonateExpAwardConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyDonateExpAwardConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyDonateExpAwardConfig> _dataList;
    
    public TbFamilyDonateExpAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyDonateExpAwardConfig>();
        _dataList = new System.Collections.Generic.List<FamilyDonateExpAwardConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyDonateExpAwardConfig _v;
            _v = FamilyDonateExpAwardConfig.DeserializeFamilyDonateExpAwardConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyDonateExpAwardConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyDonateExpAwardConfig> DataList => _dataList;

    public FamilyDonateExpAwardConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyDonateExpAwardConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyDonateExpAwardConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
