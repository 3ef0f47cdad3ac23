namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCommEnemyBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CommEnemyBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<CommEnemyBaseConfig> _dataList;
    
    public TbCommEnemyBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CommEnemyBaseConfig>();
        _dataList = new System.Collections.Generic.List<CommEnemyBaseConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CommEnemyBaseConfig _v;
            _v = CommEnemyBaseConfig.DeserializeCommEnemyBaseConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CommEnemyBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CommEnemyBaseConfig> DataList => _dataList;

    public CommEnemyBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommEnemyBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommEnemyBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
