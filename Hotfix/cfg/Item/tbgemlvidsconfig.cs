/*
 * Reads GemLvIdsConfig rows from a buffer into an ordered list plus a dictionary by Id over the
 * same instances. After construction, Resolve supplies every row with the shared table map and
 * TranslateText supplies every row with the translator, in list order.
 */
namespace cfg.Item {
public class TbGemLvIdsConfig
{
    private readonly System.Collections.Generic.Dictionary<int, GemLvIdsConfig> _dataMap;
    private readonly System.Collections.Generic.List<GemLvIdsConfig> _dataList;
    
    public TbGemLvIdsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, GemLvIdsConfig>();
        _dataList = new System.Collections.Generic.List<GemLvIdsConfig>();
        
        // Records are consumed one per pass for as many passes as the size prefix gives; for
        // example, a size of 2 reads two rows.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            GemLvIdsConfig _v;
            _v = GemLvIdsConfig.DeserializeGemLvIdsConfig(_buf);
            _dataList.Add(_v);
            // Repeated Ids cause Dictionary.Add to throw, failing the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, GemLvIdsConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<GemLvIdsConfig> DataList => _dataList;

    public GemLvIdsConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemLvIdsConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// Returns null for an unknown Id, the same as Get and GetOrDefault.
    /// </summary>
    public GemLvIdsConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}
}
