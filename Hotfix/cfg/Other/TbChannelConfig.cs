/*
 * Loads channel records from a byte buffer into a list in serialized order and a dictionary keyed
 * by Id, both holding the same instances, then forwards Resolve and TranslateText to every record.
 */
namespace cfg.Other
{
public class TbChannelConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ChannelConfig> _dataMap;
    private readonly System.Collections.Generic.List<ChannelConfig> _dataList;
    
    public TbChannelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ChannelConfig>();
        _dataList = new System.Collections.Generic.List<ChannelConfig>();
        
        // Each pass deserializes one record from the current buffer position; a count of zero
        // yields an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ChannelConfig _v;
            _v = ChannelConfig.DeserializeChannelConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the live collections, so changes made by callers affect later lookups and Resolve
    /// passes.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, ChannelConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ChannelConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null for an unknown Id.
    /// </summary>
    public ChannelConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ChannelConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ChannelConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
