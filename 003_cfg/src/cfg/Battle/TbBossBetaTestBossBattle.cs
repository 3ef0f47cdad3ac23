namespace cfg.Battle
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBossBetaTestBossBattle
{
    private readonly System.Collections.Generic.Dictionary<int, BossBetaTestBossBattle> _dataMap;
    private readonly System.Collections.Generic.List<BossBetaTestBossBattle> _dataList;
    
    public TbBossBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BossBetaTestBossBattle>();
        _dataList = new System.Collections.Generic.List<BossBetaTestBossBattle>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BossBetaTestBossBattle _v;
            _v = BossBetaTestBossBattle.DeserializeBossBetaTestBossBattle(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BossBetaTestBossBattle> DataMap => _dataMap;
    public System.Collections.Generic.List<BossBetaTestBossBattle> DataList => _dataList;

    public BossBetaTestBossBattle GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BossBetaTestBossBattle Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BossBetaTestBossBattle this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
