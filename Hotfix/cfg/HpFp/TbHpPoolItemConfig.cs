/*
 * Loads HpPoolItemConfig rows from a buffer into a list that keeps read order and a dictionary
 * keyed by Id. GetOrDefault looks rows up by key, and TranslateText walks the list.
 */
namespace cfg.HpFp
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbHpPoolItemConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HpPoolItemConfig> _dataMap;
    private readonly System.Collections.Generic.List<HpPoolItemConfig> _dataList;
    
    public TbHpPoolItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HpPoolItemConfig>();
        _dataList = new System.Collections.Generic.List<HpPoolItemConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HpPoolItemConfig _v;
            _v = HpPoolItemConfig.DeserializeHpPoolItemConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws if an Id is already present, so every row in the buffer must
            // have a distinct Id.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// A missing key gives null instead of an exception. With rows of Id 1 and 2, for instance, key
    /// 3 returns null.
    /// </summary>
    public HpPoolItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
