/*
 * Turns a byte buffer into a halo table: a list of records in read order plus a dictionary from Id
 * to the same record, with Resolve and TranslateText passed to each record.
 */
namespace cfg.Other
{
public class TbHaloConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HaloConfig> _dataMap;
    private readonly System.Collections.Generic.List<HaloConfig> _dataList;
    
    public TbHaloConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HaloConfig>();
        _dataList = new System.Collections.Generic.List<HaloConfig>();
        
        // The count read first sets how many records follow in the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HaloConfig _v;
            _v = HaloConfig.DeserializeHaloConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id makes Dictionary.Add throw and the constructor fail.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// These return the table's own collections, not copies.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, HaloConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HaloConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups yield null for an unknown Id.
    /// </summary>
    public HaloConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HaloConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HaloConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
