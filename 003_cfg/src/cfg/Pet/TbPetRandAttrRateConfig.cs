namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetRandAttrRateConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetRandAttrRateConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetRandAttrRateConfig> _dataList;
    
    public TbPetRandAttrRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetRandAttrRateConfig>();
        _dataList = new System.Collections.Generic.List<PetRandAttrRateConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetRandAttrRateConfig _v;
            _v = PetRandAttrRateConfig.DeserializePetRandAttrRateConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetRandAttrRateConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetRandAttrRateConfig> DataList => _dataList;

    public PetRandAttrRateConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetRandAttrRateConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetRandAttrRateConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
