/*
 * Reads a stored count and then that many rows into a private list; the rows are used only when a
 * translator is passed on to each of them.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCivilianWeekRankConfig
{
    private readonly System.Collections.Generic.List<CivilianWeekRankConfig> _dataList;
    
    public TbCivilianWeekRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CivilianWeekRankConfig>();
        
        // Each pass reads one full row from the shared buffer; a zero or negative count reads
        // none.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CivilianWeekRankConfig _v;
            _v = CivilianWeekRankConfig.DeserializeCivilianWeekRankConfig(_buf);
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
