/*
 * Reads a row count and then that many HpMpPoolNoticeConfig rows into a private list, in buffer
 * order, and forwards a translator to each row. No member returns the list or finds a row by Id.
 */
namespace cfg.HpMpPool
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbHpMpPoolNoticeConfig
{
    private readonly System.Collections.Generic.List<HpMpPoolNoticeConfig> _dataList;
    
    public TbHpMpPoolNoticeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<HpMpPoolNoticeConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HpMpPoolNoticeConfig _v;
            _v = HpMpPoolNoticeConfig.DeserializeHpMpPoolNoticeConfig(_buf);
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
