/*
 * Builds a list in stored order from a count followed by that many rows, exposes it through
 * DataList, and passes a translator on to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbDailyActivityAwardConfig
{
    private readonly System.Collections.Generic.List<DailyActivityAwardConfig> _dataList;
    
    public TbDailyActivityAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<DailyActivityAwardConfig>();
        
        // With a count of 3 the loop reads three rows back to back; with 0 or less it reads none
        // and leaves an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            DailyActivityAwardConfig _v;
            _v = DailyActivityAwardConfig.DeserializeDailyActivityAwardConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Hands out the same list instance on every call.
    /// </summary>
    public System.Collections.Generic.List<DailyActivityAwardConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
