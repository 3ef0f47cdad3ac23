/*
 * Builds a private list of EasterEggLayerConfig rows from a count-prefixed ByteBuf sequence and
 * passes a translator to every row in list order.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbEasterEggLayerConfig
{
    private readonly System.Collections.Generic.List<EasterEggLayerConfig> _dataList;
    
    public TbEasterEggLayerConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<EasterEggLayerConfig>();
        
        // The count is read once; each row's deserializer advances the buffer for the next.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EasterEggLayerConfig _v;
            _v = EasterEggLayerConfig.DeserializeEasterEggLayerConfig(_buf);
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
