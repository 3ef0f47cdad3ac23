namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMagicDamageCalConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MagicDamageCalConfig> _dataMap;
    private readonly System.Collections.Generic.List<MagicDamageCalConfig> _dataList;
    
    public TbMagicDamageCalConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MagicDamageCalConfig>();
        _dataList = new System.Collections.Generic.List<MagicDamageCalConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MagicDamageCalConfig _v;
            _v = MagicDamageCalConfig.DeserializeMagicDamageCalConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MagicDamageCalConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MagicDamageCalConfig> DataList => _dataList;

    public MagicDamageCalConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MagicDamageCalConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MagicDamageCalConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
