/*
 * Reads a count and then that many rows into a list kept in stored order, exposes the list through
 * DataList, and passes translation on to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBlindBoxPoolConfig
{
    private readonly System.Collections.Generic.List<BlindBoxPoolConfig> _dataList;
    
    public TbBlindBoxPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BlindBoxPoolConfig>();
        
        // The count is read once before the loop; a count of 0 gives an empty but non-null list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BlindBoxPoolConfig _v;
            _v = BlindBoxPoolConfig.DeserializeBlindBoxPoolConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the live internal list rather than a copy, so callers that change it change the
    /// table.
    /// </summary>
    public System.Collections.Generic.List<BlindBoxPoolConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
