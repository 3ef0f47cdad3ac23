/*
 * Fills a private list with a stored count of rows, read one after another from the buffer, and
 * uses it only to pass translation on to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCivilianSeadRankConfig
{
    private readonly System.Collections.Generic.List<CivilianSeadRankConfig> _dataList;
    
    public TbCivilianSeadRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CivilianSeadRankConfig>();
        
        // The count is read once; each pass reads one row, so a count of 5 reads five rows in
        // order.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CivilianSeadRankConfig _v;
            _v = CivilianSeadRankConfig.DeserializeCivilianSeadRankConfig(_buf);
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
