/*
 * Holds every PrayBonusConfig row read from a ByteBuf, both as a list in read order and as a
 * dictionary keyed by Id. It forwards Resolve and TranslateText to each row in list order.
 */
namespace cfg.Pet
{
/// <summary>
/// 祈祷奖励
/// </summary>
public class TbPrayBonusConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PrayBonusConfig> _dataMap;
    private readonly System.Collections.Generic.List<PrayBonusConfig> _dataList;
    
    public TbPrayBonusConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PrayBonusConfig>();
        _dataList = new System.Collections.Generic.List<PrayBonusConfig>();
        
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PrayBonusConfig _v;
            _v = PrayBonusConfig.DeserializePrayBonusConfig(_buf);
            // Each row is added to the list before the map; if Add throws on a duplicate Id, the
            // constructor fails and no table is built.
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PrayBonusConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PrayBonusConfig> DataList => _dataList;

    public PrayBonusConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// Get does not throw on a missing key; like GetOrDefault and the indexer, it returns null, so
    /// callers must check the result for null.
    /// </summary>
    public PrayBonusConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayBonusConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
