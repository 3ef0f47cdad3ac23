/*
 * Reads a count and then that many TeamMapSafeConfig rows from one buffer into a list; no keyed
 * lookup is built.
 */
namespace cfg.Team
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTeamMapSafeConfig
{
    private readonly System.Collections.Generic.List<TeamMapSafeConfig> _dataList;
    
    public TbTeamMapSafeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TeamMapSafeConfig>();
        
        // n runs from the count down to 1, so a count of 4 reads four rows.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TeamMapSafeConfig _v;
            _v = TeamMapSafeConfig.DeserializeTeamMapSafeConfig(_buf);
            _dataList.Add(_v);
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
