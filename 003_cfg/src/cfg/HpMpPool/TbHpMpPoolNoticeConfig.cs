namespace cfg.HpMpPool
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbHpMpPoolNoticeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HpMpPoolNoticeConfig> _dataMap;
    private readonly System.Collections.Generic.List<HpMpPoolNoticeConfig> _dataList;
    
    public TbHpMpPoolNoticeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HpMpPoolNoticeConfig>();
        _dataList = new System.Collections.Generic.List<HpMpPoolNoticeConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HpMpPoolNoticeConfig _v;
            _v = HpMpPoolNoticeConfig.DeserializeHpMpPoolNoticeConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HpMpPoolNoticeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HpMpPoolNoticeConfig> DataList => _dataList;

    public HpMpPoolNoticeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HpMpPoolNoticeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HpMpPoolNoticeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
