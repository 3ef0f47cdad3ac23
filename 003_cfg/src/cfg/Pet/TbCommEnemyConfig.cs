namespace cfg.Pet
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCommEnemyConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CommEnemyConfig> _dataMap;
    private readonly System.Collections.Generic.List<CommEnemyConfig> _dataList;
    
    public TbCommEnemyConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CommEnemyConfig>();
        _dataList = new System.Collections.Generic.List<CommEnemyConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CommEnemyConfig _v;
            _v = CommEnemyConfig.DeserializeCommEnemyConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CommEnemyConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CommEnemyConfig> DataList => _dataList;

    public CommEnemyConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommEnemyConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommEnemyConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
