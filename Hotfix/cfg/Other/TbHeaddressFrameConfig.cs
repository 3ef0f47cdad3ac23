/*
 * Deserializes headdress frame records from a byte buffer, storing each in a list that preserves
 * buffer order and a dictionary keyed by Id, and forwards Resolve and TranslateText calls to every
 * stored record.
 */
namespace cfg.Other
{
public class TbHeaddressFrameConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HeaddressFrameConfig> _dataMap;
    private readonly System.Collections.Generic.List<HeaddressFrameConfig> _dataList;
    
    public TbHeaddressFrameConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HeaddressFrameConfig>();
        _dataList = new System.Collections.Generic.List<HeaddressFrameConfig>();
        
        // Runs once per record announced by ReadSize; zero or a negative size leaves the table
        // empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HeaddressFrameConfig _v;
            _v = HeaddressFrameConfig.DeserializeHeaddressFrameConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique; Dictionary.Add throws on a repeat.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HeaddressFrameConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HeaddressFrameConfig> DataList => _dataList;

    /// <summary>
    /// None of the lookups throws for a missing Id; each returns null.
    /// </summary>
    public HeaddressFrameConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HeaddressFrameConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HeaddressFrameConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Translation happens record by record in list order.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}
}
