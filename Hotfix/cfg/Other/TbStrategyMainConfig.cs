/*
 * Reads a count, then that many StrategyMainConfig rows, into a private list in stored order.
 * TranslateText passes the translator to each row in that order.
 */
namespace cfg.Other
{
/// <summary>
/// Rows keyed by MainId.
/// </summary>
public class TbStrategyMainConfig
{
    private readonly System.Collections.Generic.List<StrategyMainConfig> _dataList;
    
    public TbStrategyMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<StrategyMainConfig>();
        
        // No rows are read when the count is zero.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            StrategyMainConfig _v;
            _v = StrategyMainConfig.DeserializeStrategyMainConfig(_buf);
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
