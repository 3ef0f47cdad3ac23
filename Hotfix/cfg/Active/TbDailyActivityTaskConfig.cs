/*
 * Reads a row count and that many rows, keeping each row both in a list in stored order and in a
 * dictionary keyed by its TaskId. Only the dictionary is exposed, as DataMap, while the list
 * drives TranslateText.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by TaskId.
/// </summary>
public class TbDailyActivityTaskConfig
{
    private readonly System.Collections.Generic.Dictionary<int, DailyActivityTaskConfig> _dataMap;
    private readonly System.Collections.Generic.List<DailyActivityTaskConfig> _dataList;
    
    public TbDailyActivityTaskConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, DailyActivityTaskConfig>();
        _dataList = new System.Collections.Generic.List<DailyActivityTaskConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DailyActivityTaskConfig _v;
            _v = DailyActivityTaskConfig.DeserializeDailyActivityTaskConfig(_buf);
            // The row goes into the list before the map, so a failing map insert leaves the row
            // already listed.
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated TaskId, so two rows with
            // TaskId 4 abort loading when the second one is added.
            _dataMap.Add(_v.TaskId, _v);
        }
    }

    /// <summary>
    /// Returns the live dictionary, so a missing TaskId makes its indexer throw
    /// KeyNotFoundException, while TryGetValue simply reports false.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, DailyActivityTaskConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
