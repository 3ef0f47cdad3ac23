namespace cfg.Battle
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBattleWatchConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BattleWatchConfig> _dataMap;
    private readonly System.Collections.Generic.List<BattleWatchConfig> _dataList;
    
    public TbBattleWatchConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BattleWatchConfig>();
        _dataList = new System.Collections.Generic.List<BattleWatchConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BattleWatchConfig _v;
            _v = BattleWatchConfig.DeserializeBattleWatchConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BattleWatchConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BattleWatchConfig> DataList => _dataList;

    public BattleWatchConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BattleWatchConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BattleWatchConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
