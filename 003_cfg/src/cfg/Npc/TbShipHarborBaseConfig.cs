namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbShipHarborBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ShipHarborBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<ShipHarborBaseConfig> _dataList;
    
    public TbShipHarborBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ShipHarborBaseConfig>();
        _dataList = new System.Collections.Generic.List<ShipHarborBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShipHarborBaseConfig _v;
            _v = ShipHarborBaseConfig.DeserializeShipHarborBaseConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ShipHarborBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ShipHarborBaseConfig> DataList => _dataList;

    public ShipHarborBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShipHarborBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShipHarborBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
