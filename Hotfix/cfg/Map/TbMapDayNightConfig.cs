/*
 * Loads MapDayNightConfig rows from a ByteBuf into a list, reading the count first and then each
 * row; TranslateText later walks the same list.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMapDayNightConfig
{
    private readonly System.Collections.Generic.List<MapDayNightConfig> _dataList;
    
    public TbMapDayNightConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<MapDayNightConfig>();
        
        // n counts down from the read size, so a size of zero skips the loop.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MapDayNightConfig _v;
            _v = MapDayNightConfig.DeserializeMapDayNightConfig(_buf);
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
