/*
 * Builds the New7DayScoreAwardConfig table from a Bright ByteBuf as a list in read order and an
 * Id-keyed dictionary that share the same row objects. Callers fetch rows by id, getting null for
 * unknown ids, and run Resolve and TranslateText across all rows.
 */
namespace cfg.Active
{ 
public class TbNew7DayScoreAwardConfig
{
    private readonly System.Collections.Generic.Dictionary<int, New7DayScoreAwardConfig> _dataMap;
    private readonly System.Collections.Generic.List<New7DayScoreAwardConfig> _dataList;
    
    public TbNew7DayScoreAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, New7DayScoreAwardConfig>();
        _dataList = new System.Collections.Generic.List<New7DayScoreAwardConfig>();
        
        // One row is consumed from the buffer for each count in the size prefix.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            New7DayScoreAwardConfig _v;
            _v = New7DayScoreAwardConfig.DeserializeNew7DayScoreAwardConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique; a repeat makes Dictionary.Add throw ArgumentException.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, New7DayScoreAwardConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<New7DayScoreAwardConfig> DataList => _dataList;

    public New7DayScoreAwardConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public New7DayScoreAwardConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public New7DayScoreAwardConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Gives the translator to each row in list order; the table itself changes no text.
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
