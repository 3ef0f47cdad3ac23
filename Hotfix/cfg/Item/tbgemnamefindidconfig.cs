/*
 * Loads GemNameFindIdConfig rows from a serialized buffer and indexes them by their string Name,
 * keeping a read-order list of the same rows. Resolve and TranslateText iterate that list, passing
 * the table map or translator to each row.
 */
namespace cfg.Item {
public class TbGemNameFindIdConfig
{
    private readonly System.Collections.Generic.Dictionary<string, GemNameFindIdConfig> _dataMap;
    private readonly System.Collections.Generic.List<GemNameFindIdConfig> _dataList;
    
    public TbGemNameFindIdConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<string, GemNameFindIdConfig>();
        _dataList = new System.Collections.Generic.List<GemNameFindIdConfig>();
        
        // Each pass deserializes one row, and the size read first sets the number of passes.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            GemNameFindIdConfig _v;
            _v = GemNameFindIdConfig.DeserializeGemNameFindIdConfig(_buf);
            _dataList.Add(_v);
            // Names must be unique and non-null: Dictionary.Add throws on a duplicate key and on a
            // null key.
            _dataMap.Add(_v.Name, _v);
        }
    }

    public System.Collections.Generic.Dictionary<string, GemNameFindIdConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<GemNameFindIdConfig> DataList => _dataList;

    /// <summary>
    /// Passing a null name throws ArgumentNullException from TryGetValue; an unknown name returns
    /// null.
    /// </summary>
    public GemNameFindIdConfig GetOrDefault(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemNameFindIdConfig Get(string key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GemNameFindIdConfig this[string key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
