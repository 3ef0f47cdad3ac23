/*
 * Deserializes InvestConfig rows from a Bright ByteBuf into a list in buffer order plus a
 * dictionary indexed by Id. It then serves id lookups and runs Resolve and TranslateText over
 * every row.
 */
namespace cfg.Active
{ 
public class TbInvestConfig
{
    private readonly System.Collections.Generic.Dictionary<int, InvestConfig> _dataMap;
    private readonly System.Collections.Generic.List<InvestConfig> _dataList;
    
    public TbInvestConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, InvestConfig>();
        _dataList = new System.Collections.Generic.List<InvestConfig>();
        
        // The size prefix sets how many rows follow; each iteration consumes one serialized row
        // from the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            InvestConfig _v;
            _v = InvestConfig.DeserializeInvestConfig(_buf);
            _dataList.Add(_v);
            // Rows with an equal Id are rejected by Dictionary.Add with an ArgumentException.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, InvestConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<InvestConfig> DataList => _dataList;

    /// <summary>
    /// All three accessors yield null for a missing id.
    /// </summary>
    public InvestConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public InvestConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public InvestConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
