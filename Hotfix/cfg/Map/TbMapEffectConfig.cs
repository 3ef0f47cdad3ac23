/*
 * Deserializes a counted run of MapEffectConfig rows from one ByteBuf into a list and forwards
 * text translation to each row.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMapEffectConfig
{
    private readonly System.Collections.Generic.List<MapEffectConfig> _dataList;
    
    public TbMapEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<MapEffectConfig>();
        
        // The count must be read before any row, since the rows follow it in the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MapEffectConfig _v;
            _v = MapEffectConfig.DeserializeMapEffectConfig(_buf);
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
