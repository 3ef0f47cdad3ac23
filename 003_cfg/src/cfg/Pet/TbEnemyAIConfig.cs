namespace cfg.Pet
{
/// <summary>
/// Rows keyed by ENEMYAIID.
/// </summary>
public class TbEnemyAIConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EnemyAIConfig> _dataMap;
    private readonly System.Collections.Generic.List<EnemyAIConfig> _dataList;
    
    public TbEnemyAIConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EnemyAIConfig>();
        _dataList = new System.Collections.Generic.List<EnemyAIConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EnemyAIConfig _v;
            _v = EnemyAIConfig.DeserializeEnemyAIConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.ENEMYAIID, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EnemyAIConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EnemyAIConfig> DataList => _dataList;

    public EnemyAIConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyAIConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EnemyAIConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
