/*
 * Holds TeamMapWhiteConfig rows in buffer order after reading their count; the list is private and
 * only TranslateText walks it.
 */
namespace cfg.Team
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbTeamMapWhiteConfig
{
    private readonly System.Collections.Generic.List<TeamMapWhiteConfig> _dataList;
    
    public TbTeamMapWhiteConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TeamMapWhiteConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TeamMapWhiteConfig _v;
            // Rows sit back to back in the buffer, so each must consume exactly its own bytes for
            // the next one to read correctly.
            _v = TeamMapWhiteConfig.DeserializeTeamMapWhiteConfig(_buf);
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
