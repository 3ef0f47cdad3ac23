/*
 * Reads a row count, then that many EncountConfig rows, from one ByteBuf into a list in read
 * order; the list is private and only TranslateText uses it.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbEncountConfig
{
    private readonly System.Collections.Generic.List<EncountConfig> _dataList;
    
    public TbEncountConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<EncountConfig>();
        
        // Each row read advances the shared buffer, so rows must be read one after another.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            EncountConfig _v;
            _v = EncountConfig.DeserializeEncountConfig(_buf);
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
