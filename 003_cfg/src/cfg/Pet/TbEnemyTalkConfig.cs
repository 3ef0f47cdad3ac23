namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbEnemyTalkConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EnemyTalkConfig> _dataMap;
    private readonly System.Collections.Generic.List<EnemyTalkConfig> _dataList;
    
    public TbEnemyTalkConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EnemyTalkConfig>();
        _dataList = new System.Collections.Generic.List<EnemyTalkConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EnemyTalkConfig _v;
            _v = EnemyTalkConfig.DeserializeEnemyTalkConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EnemyTalkConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EnemyTalkConfig> DataList => _dataList;

    public EnemyTalkConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyTalkConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyTalkConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
