namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetPotentialAttrConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetPotentialAttrConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetPotentialAttrConfig> _dataList;
    
    public TbPetPotentialAttrConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetPotentialAttrConfig>();
        _dataList = new System.Collections.Generic.List<PetPotentialAttrConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetPotentialAttrConfig _v;
            _v = PetPotentialAttrConfig.DeserializePetPotentialAttrConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetPotentialAttrConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetPotentialAttrConfig> DataList => _dataList;

    public PetPotentialAttrConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetPotentialAttrConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetPotentialAttrConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
