/*
 * Loads FruityBoxLayoutConfig rows from a ByteBuf, count first, stores them privately and forwards
 * a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFruityBoxLayoutConfig
{
    private readonly System.Collections.Generic.List<FruityBoxLayoutConfig> _dataList;
    
    public TbFruityBoxLayoutConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FruityBoxLayoutConfig>();
        
        // Rows are read in buffer order; a count of zero leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FruityBoxLayoutConfig _v;
            _v = FruityBoxLayoutConfig.DeserializeFruityBoxLayoutConfig(_buf);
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
