/*
 * Loads a whole table of PrayBaseConfig rows from a ByteBuf, keeping them in read order in a list
 * and by Id in a dictionary. Resolve and TranslateText walk the list and call the same method on
 * each row.
 */
namespace cfg.Pet
{
/// <summary>
/// 祈祷基础
/// </summary>
public class TbPrayBaseConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PrayBaseConfig> _dataMap;
    private readonly System.Collections.Generic.List<PrayBaseConfig> _dataList;
    
    public TbPrayBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PrayBaseConfig>();
        _dataList = new System.Collections.Generic.List<PrayBaseConfig>();
        
        // The row count is read once and counted down. A count of 0 leaves both collections empty,
        // and a repeated Id makes Dictionary.Add throw, which aborts the load.
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PrayBaseConfig _v;
            _v = PrayBaseConfig.DeserializePrayBaseConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, PrayBaseConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PrayBaseConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way: each returns null for a missing key
    /// instead of throwing.
    /// </summary>
    public PrayBaseConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayBaseConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayBaseConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
