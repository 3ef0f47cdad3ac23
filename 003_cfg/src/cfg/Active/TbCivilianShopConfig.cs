namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCivilianShopConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CivilianShopConfig> _dataMap;
    private readonly System.Collections.Generic.List<CivilianShopConfig> _dataList;
    
    public TbCivilianShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CivilianShopConfig>();
        _dataList = new System.Collections.Generic.List<CivilianShopConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CivilianShopConfig _v;
            _v = CivilianShopConfig.DeserializeCivilianShopConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CivilianShopConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CivilianShopConfig> DataList => _dataList;

    public CivilianShopConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CivilianShopConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CivilianShopConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
