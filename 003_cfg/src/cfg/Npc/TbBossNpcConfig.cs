namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBossNpcConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BossNpcConfig> _dataMap;
    private readonly System.Collections.Generic.List<BossNpcConfig> _dataList;
    
    public TbBossNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BossNpcConfig>();
        _dataList = new System.Collections.Generic.List<BossNpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BossNpcConfig _v;
            _v = BossNpcConfig.DeserializeBossNpcConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BossNpcConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BossNpcConfig> DataList => _dataList;

    public BossNpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BossNpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BossNpcConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
