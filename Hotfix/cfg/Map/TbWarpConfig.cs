/*
 * Reads a count and then that many WarpConfig rows from a ByteBuf into a list exposed as DataList;
 * finding a row by Id means scanning the list.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbWarpConfig
{
    private readonly System.Collections.Generic.List<WarpConfig> _dataList;
    
    public TbWarpConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<WarpConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WarpConfig _v;
            _v = WarpConfig.DeserializeWarpConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Hands out the table's own list, so edits by callers change the table.
    /// </summary>
    public System.Collections.Generic.List<WarpConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
