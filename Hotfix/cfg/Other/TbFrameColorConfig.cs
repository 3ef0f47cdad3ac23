/*
 * Loads frame color records from a byte buffer into a list, in serialized order, and a dictionary
 * keyed by each record's ID, and forwards Resolve and TranslateText to every record.
 */
namespace cfg.Other
{
public class TbFrameColorConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FrameColorConfig> _dataMap;
    private readonly System.Collections.Generic.List<FrameColorConfig> _dataList;
    
    public TbFrameColorConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FrameColorConfig>();
        _dataList = new System.Collections.Generic.List<FrameColorConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FrameColorConfig _v;
            _v = FrameColorConfig.DeserializeFrameColorConfig(_buf);
            _dataList.Add(_v);
            // The key is the ID property; a repeated ID throws from Dictionary.Add and aborts the
            // constructor.
            _dataMap.Add(_v.ID, _v);
        }
    }

    /// <summary>
    /// Both properties expose the table's own collections, so changes made through them are seen by
    /// every later lookup.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, FrameColorConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FrameColorConfig> DataList => _dataList;

    /// <summary>
    /// Each of the three lookups returns null when the ID is absent.
    /// </summary>
    public FrameColorConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FrameColorConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FrameColorConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
