namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbShipMapConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ShipMapConfig> _dataMap;
    private readonly System.Collections.Generic.List<ShipMapConfig> _dataList;
    
    public TbShipMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ShipMapConfig>();
        _dataList = new System.Collections.Generic.List<ShipMapConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShipMapConfig _v;
            _v = ShipMapConfig.DeserializeShipMapConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ShipMapConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ShipMapConfig> DataList => _dataList;

    public ShipMapConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShipMapConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShipMapConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
