namespace cfg.Gm
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbGmPetEffectConfig
{
    private readonly System.Collections.Generic.Dictionary<int, GmPetEffectConfig> _dataMap;
    private readonly System.Collections.Generic.List<GmPetEffectConfig> _dataList;
    
    public TbGmPetEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, GmPetEffectConfig>();
        _dataList = new System.Collections.Generic.List<GmPetEffectConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GmPetEffectConfig _v;
            _v = GmPetEffectConfig.DeserializeGmPetEffectConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, GmPetEffectConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<GmPetEffectConfig> DataList => _dataList;

    public GmPetEffectConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GmPetEffectConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GmPetEffectConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
