/*
 * Reads a count followed by that many StrategySubConfig rows into a private list, keeping buffer
 * order. It forwards a translator to every row in turn.
 */
namespace cfg.Other
{
/// <summary>
/// Rows keyed by SubId.
/// </summary>
public class TbStrategySubConfig
{
    private readonly System.Collections.Generic.List<StrategySubConfig> _dataList;
    
    public TbStrategySubConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<StrategySubConfig>();
        
        // Each row consumes its own bytes, so rows are read strictly one after another.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            StrategySubConfig _v;
            _v = StrategySubConfig.DeserializeStrategySubConfig(_buf);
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
