/*
 * Loads a count-prefixed run of DailyActivityTaskTypeBaseConfig rows from a ByteBuf, exposes them,
 * and forwards a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDailyActivityTaskTypeBaseConfig
{
    private readonly System.Collections.Generic.List<DailyActivityTaskTypeBaseConfig> _dataList;
    
    public TbDailyActivityTaskTypeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DailyActivityTaskTypeBaseConfig>();
        
        // The count is read once; a count of zero leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DailyActivityTaskTypeBaseConfig _v;
            _v = DailyActivityTaskTypeBaseConfig.DeserializeDailyActivityTaskTypeBaseConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the stored list itself, so edits by callers change the table.
    /// </summary>
    public System.Collections.Generic.List<DailyActivityTaskTypeBaseConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
