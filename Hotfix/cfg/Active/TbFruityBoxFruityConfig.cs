/*
 * Reads FruityBoxFruityConfig rows from a count-prefixed ByteBuf sequence into a private list and
 * passes a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFruityBoxFruityConfig
{
    private readonly System.Collections.Generic.List<FruityBoxFruityConfig> _dataList;
    
    public TbFruityBoxFruityConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FruityBoxFruityConfig>();
        
        // The size is read once; each row advances the buffer for the next, and zero reads none.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FruityBoxFruityConfig _v;
            _v = FruityBoxFruityConfig.DeserializeFruityBoxFruityConfig(_buf);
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
