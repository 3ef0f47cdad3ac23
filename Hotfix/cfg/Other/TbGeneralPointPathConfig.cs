/*
 * Reads general point path records from a byte buffer, one per count read at the start, and keeps
 * each instance both in a list in read order and in a dictionary keyed by Id; Resolve and
 * TranslateText then delegate to every record.
 */
namespace cfg.Other
{
public class TbGeneralPointPathConfig
{
    private readonly System.Collections.Generic.Dictionary<int, GeneralPointPathConfig> _dataMap;
    private readonly System.Collections.Generic.List<GeneralPointPathConfig> _dataList;
    
    public TbGeneralPointPathConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, GeneralPointPathConfig>();
        _dataList = new System.Collections.Generic.List<GeneralPointPathConfig>();
        
        // A count of zero produces an empty table; each iteration consumes one record from the
        // buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GeneralPointPathConfig _v;
            _v = GeneralPointPathConfig.DeserializeGeneralPointPathConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add rejects a repeated Id by throwing.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, GeneralPointPathConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<GeneralPointPathConfig> DataList => _dataList;

    /// <summary>
    /// Lookups never throw for an unknown Id; they return null.
    /// </summary>
    public GeneralPointPathConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GeneralPointPathConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public GeneralPointPathConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
