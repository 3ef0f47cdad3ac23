/*
 * Builds an in-memory list of GenBoxRateConfig rows: a size read from the ByteBuf sets how many
 * rows follow, each deserialized in turn.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbGenBoxRateConfig
{
    private readonly System.Collections.Generic.List<GenBoxRateConfig> _dataList;
    
    public TbGenBoxRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<GenBoxRateConfig>();
        
        // With a size of 3 the loop runs for n = 3, 2, 1 and adds three rows.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GenBoxRateConfig _v;
            _v = GenBoxRateConfig.DeserializeGenBoxRateConfig(_buf);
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
