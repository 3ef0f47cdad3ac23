/*
 * Reads a row count and then that many MapInfoConfig rows from the ByteBuf, keeping them in a list
 * in the order read.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMapInfoConfig
{
    private readonly System.Collections.Generic.List<MapInfoConfig> _dataList;
    
    public TbMapInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<MapInfoConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MapInfoConfig _v;
            _v = MapInfoConfig.DeserializeMapInfoConfig(_buf);
            _dataList.Add(_v);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Rows are translated in the same order they were loaded.
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
