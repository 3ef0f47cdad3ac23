/*
 * Reads a row count and then that many rows from the ByteBuf into a list kept in stored order,
 * exposes it as DataList, and passes translation on to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCollectActivityCardAwardConfig
{
    private readonly System.Collections.Generic.List<CollectActivityCardAwardConfig> _dataList;
    
    public TbCollectActivityCardAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CollectActivityCardAwardConfig>();
        
        // For a count of 4 the loop reads four rows back to back; a count of 0 or less leaves the
        // list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CollectActivityCardAwardConfig _v;
            _v = CollectActivityCardAwardConfig.DeserializeCollectActivityCardAwardConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Gives callers the live internal list, not a copy.
    /// </summary>
    public System.Collections.Generic.List<CollectActivityCardAwardConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
