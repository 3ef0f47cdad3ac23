namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetExchangeGearNpcConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetExchangeGearNpcConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetExchangeGearNpcConfig> _dataList;
    
    public TbPetExchangeGearNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetExchangeGearNpcConfig>();
        _dataList = new System.Collections.Generic.List<PetExchangeGearNpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetExchangeGearNpcConfig _v;
            _v = PetExchangeGearNpcConfig.DeserializePetExchangeGearNpcConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetExchangeGearNpcConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetExchangeGearNpcConfig> DataList => _dataList;

    public PetExchangeGearNpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetExchangeGearNpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetExchangeGearNpcConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
