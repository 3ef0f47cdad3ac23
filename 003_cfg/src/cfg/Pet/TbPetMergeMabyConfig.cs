namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetMergeMabyConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetMergeMabyConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetMergeMabyConfig> _dataList;
    
    public TbPetMergeMabyConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetMergeMabyConfig>();
        _dataList = new System.Collections.Generic.List<PetMergeMabyConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetMergeMabyConfig _v;
            _v = PetMergeMabyConfig.DeserializePetMergeMabyConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetMergeMabyConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetMergeMabyConfig> DataList => _dataList;

    public PetMergeMabyConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetMergeMabyConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetMergeMabyConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
