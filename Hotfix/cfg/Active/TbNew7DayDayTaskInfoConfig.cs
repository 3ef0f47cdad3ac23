/*
 * Loads New7DayDayTaskInfoConfig rows from a Bright ByteBuf into a list that preserves read order
 * and a dictionary keyed by Id over the same rows. Rows are looked up by id, with null for unknown
 * keys, and Resolve and TranslateText are applied to each row.
 */
namespace cfg.Active
{ 
public class TbNew7DayDayTaskInfoConfig
{
    private readonly System.Collections.Generic.Dictionary<int, New7DayDayTaskInfoConfig> _dataMap;
    private readonly System.Collections.Generic.List<New7DayDayTaskInfoConfig> _dataList;
    
    public TbNew7DayDayTaskInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, New7DayDayTaskInfoConfig>();
        _dataList = new System.Collections.Generic.List<New7DayDayTaskInfoConfig>();
        
        // Reads exactly the number of rows given by the size prefix; a prefix of 0 or less skips
        // the loop.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            New7DayDayTaskInfoConfig _v;
            _v = New7DayDayTaskInfoConfig.DeserializeNew7DayDayTaskInfoConfig(_buf);
            _dataList.Add(_v);
            // Duplicate ids throw ArgumentException from Dictionary.Add.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, New7DayDayTaskInfoConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<New7DayDayTaskInfoConfig> DataList => _dataList;

    /// <summary>
    /// Returns null, not an exception, for a missing id.
    /// </summary>
    public New7DayDayTaskInfoConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public New7DayDayTaskInfoConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public New7DayDayTaskInfoConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
