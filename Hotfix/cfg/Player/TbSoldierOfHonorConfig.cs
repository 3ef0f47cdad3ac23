/*
 * Loads SoldierOfHonorConfig rows from a ByteBuf into a list that keeps read order and a
 * dictionary keyed by each row's Id. Lookups by Id return null when the key is absent. Resolve and
 * TranslateText pass their argument to every row in list order.
 */
namespace cfg.Player {
/// <summary>
/// The list and the map always hold the same rows, because each row is added to both in the same
/// loop step.
/// </summary>
public class TbSoldierOfHonorConfig
{
    private readonly System.Collections.Generic.Dictionary<int, SoldierOfHonorConfig> _dataMap;
    private readonly System.Collections.Generic.List<SoldierOfHonorConfig> _dataList;

    public TbSoldierOfHonorConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, SoldierOfHonorConfig>();
        _dataList = new System.Collections.Generic.List<SoldierOfHonorConfig>();

        // Reads the row count, then each row; a count of 0 or less yields an empty table. A
        // duplicate Id makes Dictionary.Add throw, after that row was already added to the list,
        // so loading stops with the two collections out of step.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SoldierOfHonorConfig _v;
            _v = SoldierOfHonorConfig.DeserializeSoldierOfHonorConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Exposes the internal collections directly, so a caller can change what later lookups return.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, SoldierOfHonorConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<SoldierOfHonorConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors are identical; none throws for a missing Id.
    /// </summary>
    public SoldierOfHonorConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SoldierOfHonorConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public SoldierOfHonorConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Visits rows in load order and calls each row's own Resolve.
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Passes the same translator to every row in load order.
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}
} // Player
