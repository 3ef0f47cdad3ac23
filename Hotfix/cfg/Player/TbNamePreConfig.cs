/*
 * Loads every NamePreConfig row from a ByteBuf into a list in read order and a dictionary keyed by
 * each row's ID. All three lookups return null for a missing key. Resolve and TranslateText walk
 * the list and forward to each row.
 */
namespace cfg.Player {
/// <summary>
/// Both collections are filled only in the constructor and share the same row instances.
/// </summary>
public class TbNamePreConfig
{
    private readonly System.Collections.Generic.Dictionary<int, NamePreConfig> _dataMap;
    private readonly System.Collections.Generic.List<NamePreConfig> _dataList;

    public TbNamePreConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, NamePreConfig>();
        _dataList = new System.Collections.Generic.List<NamePreConfig>();

        // Reads a row count, then that many rows; a count of 0 or less leaves the table empty. A
        // repeated ID makes Dictionary.Add throw, after that row was already added to the list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NamePreConfig _v;
            _v = NamePreConfig.DeserializeNamePreConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.ID, _v);
        }
    }

    /// <summary>
    /// These properties return the internal collections themselves, so changes made by a caller
    /// affect later lookups.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, NamePreConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<NamePreConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups behave the same way and give null, not an exception, for an unknown key.
    /// </summary>
    public NamePreConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NamePreConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public NamePreConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Rows are visited in load order with no null check.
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
