/*
 * Loads WorldMapConfig rows from a ByteBuf, reading the count before the rows, into a list kept in
 * read order.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbWorldMapConfig
{
    private readonly System.Collections.Generic.List<WorldMapConfig> _dataList;
    
    public TbWorldMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<WorldMapConfig>();
        
        // An empty table is a count of zero and leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WorldMapConfig _v;
            _v = WorldMapConfig.DeserializeWorldMapConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Forwards the translator to every row; WorldMapConfig ignores it.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
