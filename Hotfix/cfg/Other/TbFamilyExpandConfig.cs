/*
 * Deserializes family expansion records from a byte buffer, storing each one in a list that keeps
 * buffer order and in a dictionary keyed by Id for lookup; Resolve and TranslateText iterate the
 * list and delegate to each record.
 */
namespace cfg.Other
{
public class TbFamilyExpandConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FamilyExpandConfig> _dataMap;
    private readonly System.Collections.Generic.List<FamilyExpandConfig> _dataList;
    
    public TbFamilyExpandConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FamilyExpandConfig>();
        _dataList = new System.Collections.Generic.List<FamilyExpandConfig>();
        
        // If the size read is zero or negative, the loop body never runs and the table is empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyExpandConfig _v;
            _v = FamilyExpandConfig.DeserializeFamilyExpandConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FamilyExpandConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FamilyExpandConfig> DataList => _dataList;

    /// <summary>
    /// No lookup throws on a missing Id; callers must check for null.
    /// </summary>
    public FamilyExpandConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyExpandConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FamilyExpandConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// The translator is handed to each record unchanged; the table itself translates nothing.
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
