/*
 * Deserializes LuckRocketsPoolConfig rows from a Bright ByteBuf into a list in buffer order and a
 * dictionary by Id that holds the same objects. Id lookups return null when missing, and Resolve
 * and TranslateText iterate the list.
 */
namespace cfg.Active
{ 
public class TbLuckRocketsPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LuckRocketsPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<LuckRocketsPoolConfig> _dataList;
    
    public TbLuckRocketsPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LuckRocketsPoolConfig>();
        _dataList = new System.Collections.Generic.List<LuckRocketsPoolConfig>();
        
        // Counts down from the size prefix and reads one row per pass; a zero count leaves the
        // table empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LuckRocketsPoolConfig _v;
            _v = LuckRocketsPoolConfig.DeserializeLuckRocketsPoolConfig(_buf);
            _dataList.Add(_v);
            // Adding a second row with an existing Id throws ArgumentException.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, LuckRocketsPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<LuckRocketsPoolConfig> DataList => _dataList;

    public LuckRocketsPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LuckRocketsPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LuckRocketsPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Iterates the list, so rows are resolved in the order they were read.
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
