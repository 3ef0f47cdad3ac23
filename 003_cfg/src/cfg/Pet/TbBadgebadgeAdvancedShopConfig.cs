namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBadgebadgeAdvancedShopConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BadgebadgeAdvancedShopConfig> _dataMap;
    private readonly System.Collections.Generic.List<BadgebadgeAdvancedShopConfig> _dataList;
    
    public TbBadgebadgeAdvancedShopConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BadgebadgeAdvancedShopConfig>();
        _dataList = new System.Collections.Generic.List<BadgebadgeAdvancedShopConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BadgebadgeAdvancedShopConfig _v;
            _v = BadgebadgeAdvancedShopConfig.DeserializeBadgebadgeAdvancedShopConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BadgebadgeAdvancedShopConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BadgebadgeAdvancedShopConfig> DataList => _dataList;

    public BadgebadgeAdvancedShopConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BadgebadgeAdvancedShopConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BadgebadgeAdvancedShopConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
