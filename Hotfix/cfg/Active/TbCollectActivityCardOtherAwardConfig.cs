/*
 * Loads a count-prefixed run of rows into a list in stored order, exposes that list through
 * DataList, and forwards TranslateText to every row it holds.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCollectActivityCardOtherAwardConfig
{
    private readonly System.Collections.Generic.List<CollectActivityCardOtherAwardConfig> _dataList;
    
    public TbCollectActivityCardOtherAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CollectActivityCardOtherAwardConfig>();
        
        // The count is read before the first row; each pass then reads one row, so the rows come
        // out in stored order, and a count of 0 or less reads none.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CollectActivityCardOtherAwardConfig _v;
            _v = CollectActivityCardOtherAwardConfig.DeserializeCollectActivityCardOtherAwardConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// The same list instance is returned on every call, so changes made through it persist.
    /// </summary>
    public System.Collections.Generic.List<CollectActivityCardOtherAwardConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
