/*
 * Loads PrayPointConfig rows from a ByteBuf into a list in read order and a dictionary keyed by
 * each row's Level, so each level maps to exactly one row. All three lookups return null for an
 * unknown level. Resolve and TranslateText forward to every row in list order.
 */
namespace cfg.Player {
public class TbPrayPointConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PrayPointConfig> _dataMap;
    private readonly System.Collections.Generic.List<PrayPointConfig> _dataList;

    /// <summary>
    /// The collections are filled here and not changed by any other member of this class.
    /// </summary>
    public TbPrayPointConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PrayPointConfig>();
        _dataList = new System.Collections.Generic.List<PrayPointConfig>();

        // The count comes first in the buffer, followed by that many rows; a count of 0 or less
        // gives an empty table. Two rows with the same Level make Dictionary.Add throw, after the
        // second row was already added to the list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PrayPointConfig _v;
            _v = PrayPointConfig.DeserializePrayPointConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Level, _v);
        }
    }

    /// <summary>
    /// Returns the live internal collections, not copies.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PrayPointConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PrayPointConfig> DataList => _dataList;

    /// <summary>
    /// Get, GetOrDefault and the indexer all return null for a missing level.
    /// </summary>
    public PrayPointConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayPointConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayPointConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Walks rows in load order; a row is never null here because each comes from the
        // deserializer.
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
