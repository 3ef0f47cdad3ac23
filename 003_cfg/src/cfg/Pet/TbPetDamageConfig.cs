namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetDamageConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetDamageConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetDamageConfig> _dataList;
    
    public TbPetDamageConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetDamageConfig>();
        _dataList = new System.Collections.Generic.List<PetDamageConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetDamageConfig _v;
            _v = PetDamageConfig.DeserializePetDamageConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetDamageConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetDamageConfig> DataList => _dataList;

    public PetDamageConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetDamageConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetDamageConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
