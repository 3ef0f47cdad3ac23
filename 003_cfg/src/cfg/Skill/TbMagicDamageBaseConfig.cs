namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMagicDamageBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MagicDamageBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<MagicDamageBaseConfig> _dataList;
    
    public TbMagicDamageBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MagicDamageBaseConfig>();
        _dataList = new System.Collections.Generic.List<MagicDamageBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MagicDamageBaseConfig _v;
            _v = MagicDamageBaseConfig.DeserializeMagicDamageBaseConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MagicDamageBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<MagicDamageBaseConfig> DataList => _dataList;

    public MagicDamageBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MagicDamageBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public MagicDamageBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
