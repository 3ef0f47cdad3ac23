/*
 * Builds a private list from a row count followed by that many rows; the rows are reached only
 * when text is translated.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbApexWeekRankConfig
{
    private readonly System.Collections.Generic.List<ApexWeekRankConfig> _dataList;
    
    public TbApexWeekRankConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<ApexWeekRankConfig>();
        
        // Each pass reads one row and moves the buffer forward; a zero or negative count yields no
        // rows.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ApexWeekRankConfig _v;
            _v = ApexWeekRankConfig.DeserializeApexWeekRankConfig(_buf);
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
