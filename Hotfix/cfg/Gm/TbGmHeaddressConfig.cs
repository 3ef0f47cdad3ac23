/*
 * Reads GmHeaddressConfig rows from a buffer into two collections. A list keeps read order for
 * TranslateText, and a dictionary keyed by Id is exposed directly through DataMap.
 */
namespace cfg.Gm
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbGmHeaddressConfig
{
    private readonly System.Collections.Generic.Dictionary<int, GmHeaddressConfig> _dataMap;
    private readonly System.Collections.Generic.List<GmHeaddressConfig> _dataList;
    
    public TbGmHeaddressConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, GmHeaddressConfig>();
        _dataList = new System.Collections.Generic.List<GmHeaddressConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            GmHeaddressConfig _v;
            _v = GmHeaddressConfig.DeserializeGmHeaddressConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so two rows sharing an Id stop construction.
            // The second row has already been added to the list when that happens.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Callers get the live dictionary and can both look up and change its entries.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, GmHeaddressConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
