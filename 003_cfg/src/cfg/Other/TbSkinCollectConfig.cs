namespace cfg.Other
{
/// <summary>
/// Rows keyed by SkinNum.
/// </summary>
public class TbSkinCollectConfig
{
    private readonly System.Collections.Generic.Dictionary<int, SkinCollectConfig> _dataMap;
    private readonly System.Collections.Generic.List<SkinCollectConfig> _dataList;
    
    public TbSkinCollectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, SkinCollectConfig>();
        _dataList = new System.Collections.Generic.List<SkinCollectConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkinCollectConfig _v;
            _v = SkinCollectConfig.DeserializeSkinCollectConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.SkinNum, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, SkinCollectConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<SkinCollectConfig> DataList => _dataList;

    public SkinCollectConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkinCollectConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SkinCollectConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
