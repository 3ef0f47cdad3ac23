/*
 * Reads LegacyOfTheLostPoolConfig rows from a Bright ByteBuf into a list kept in read order and a
 * dictionary from Id to row. Lookups by id return null when absent, and Resolve and TranslateText
 * are applied to each row in list order.
 */
namespace cfg.Active
{ 
public class TbLegacyOfTheLostPoolConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LegacyOfTheLostPoolConfig> _dataMap;
    private readonly System.Collections.Generic.List<LegacyOfTheLostPoolConfig> _dataList;
    
    public TbLegacyOfTheLostPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LegacyOfTheLostPoolConfig>();
        _dataList = new System.Collections.Generic.List<LegacyOfTheLostPoolConfig>();
        
        // The row count comes from the buffer's size prefix and is read once; a value of 0 or
        // below produces an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LegacyOfTheLostPoolConfig _v;
            _v = LegacyOfTheLostPoolConfig.DeserializeLegacyOfTheLostPoolConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a duplicate Id, so ids in this table must
            // be unique.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, LegacyOfTheLostPoolConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<LegacyOfTheLostPoolConfig> DataList => _dataList;

    public LegacyOfTheLostPoolConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostPoolConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LegacyOfTheLostPoolConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
