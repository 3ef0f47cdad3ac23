namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbPetskySonCountConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PetskySonCountConfig> _dataMap;
    private readonly System.Collections.Generic.List<PetskySonCountConfig> _dataList;
    
    public TbPetskySonCountConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PetskySonCountConfig>();
        _dataList = new System.Collections.Generic.List<PetskySonCountConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetskySonCountConfig _v;
            _v = PetskySonCountConfig.DeserializePetskySonCountConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PetskySonCountConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PetskySonCountConfig> DataList => _dataList;

    public PetskySonCountConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetskySonCountConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PetskySonCountConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
