/*
 * Loads the TeamMapBlackConfig table as a list: a size read from the buffer gives the row count,
 * and each row is deserialized in turn.
 */
namespace cfg.Team
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTeamMapBlackConfig
{
    private readonly System.Collections.Generic.List<TeamMapBlackConfig> _dataList;
    
    public TbTeamMapBlackConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TeamMapBlackConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TeamMapBlackConfig _v;
            _v = TeamMapBlackConfig.DeserializeTeamMapBlackConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Passes the same translator to every row in load order.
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
