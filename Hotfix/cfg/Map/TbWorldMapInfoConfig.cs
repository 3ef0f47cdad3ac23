/*
 * Reads a count, then that many WorldMapInfoConfig rows, from a ByteBuf into a list exposed
 * through DataList in read order.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbWorldMapInfoConfig
{
    private readonly System.Collections.Generic.List<WorldMapInfoConfig> _dataList;
    
    public TbWorldMapInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<WorldMapInfoConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WorldMapInfoConfig _v;
            _v = WorldMapInfoConfig.DeserializeWorldMapInfoConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the same list the table holds, not a copy, so callers see it and can add or remove
    /// rows.
    /// </summary>
    public System.Collections.Generic.List<WorldMapInfoConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
