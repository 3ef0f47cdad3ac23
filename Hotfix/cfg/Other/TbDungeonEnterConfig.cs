/*
 * Reads dungeon entry records from a byte buffer into one list and one Id-keyed dictionary that
 * share the same instances, and passes Resolve and TranslateText calls on to each record in turn.
 */
namespace cfg.Other
{
public class TbDungeonEnterConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DungeonEnterConfig> _dataMap;
    private readonly System.Collections.Generic.List<DungeonEnterConfig> _dataList;
    
    public TbDungeonEnterConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DungeonEnterConfig>();
        _dataList = new System.Collections.Generic.List<DungeonEnterConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DungeonEnterConfig _v;
            _v = DungeonEnterConfig.DeserializeDungeonEnterConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique across the buffer; Dictionary.Add throws on a repeat.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// These hand out the underlying collections themselves, so edits by callers change what the
    /// lookups and the Resolve loop see.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, DungeonEnterConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<DungeonEnterConfig> DataList => _dataList;

    /// <summary>
    /// Unknown Ids return null from any of the three lookups.
    /// </summary>
    public DungeonEnterConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DungeonEnterConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public DungeonEnterConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
