namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetResetRateConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetResetRateConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetResetRateConfig> _dataList;
    
    public TbPetResetRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetResetRateConfig>();
        _dataList = new System.Collections.Generic.List<PetResetRateConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetResetRateConfig _v;
            _v = PetResetRateConfig.DeserializePetResetRateConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetResetRateConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetResetRateConfig> DataList => _dataList;

    public PetResetRateConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetResetRateConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetResetRateConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
