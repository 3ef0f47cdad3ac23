namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBattleRebirthConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BattleRebirthConfig> _dataMap;
    private readonly System.Collections.Generic.List<BattleRebirthConfig> _dataList;
    
    public TbBattleRebirthConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BattleRebirthConfig>();
        _dataList = new System.Collections.Generic.List<BattleRebirthConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BattleRebirthConfig _v;
            _v = BattleRebirthConfig.DeserializeBattleRebirthConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BattleRebirthConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BattleRebirthConfig> DataList => _dataList;

    public BattleRebirthConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BattleRebirthConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BattleRebirthConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
