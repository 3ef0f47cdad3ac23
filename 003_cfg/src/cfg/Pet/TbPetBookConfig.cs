namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetBookConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetBookConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetBookConfig> _dataList;
    
    public TbPetBookConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetBookConfig>();
        _dataList = new System.Collections.Generic.List<PetBookConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetBookConfig _v;
            _v = PetBookConfig.DeserializePetBookConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetBookConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetBookConfig> DataList => _dataList;

    public PetBookConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetBookConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetBookConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
