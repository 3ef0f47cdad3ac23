/*
 * Loads MapNameConfig rows from a ByteBuf into both a list, kept in read order, and a dictionary
 * keyed by each row's Id, exposed as DataMap.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMapNameConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MapNameConfig> _dataMap;
    private readonly System.Collections.Generic.List<MapNameConfig> _dataList;
    
    public TbMapNameConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MapNameConfig>();
        _dataList = new System.Collections.Generic.List<MapNameConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MapNameConfig _v;
            _v = MapNameConfig.DeserializeMapNameConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id, so two rows sharing an Id stop construction.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the table's own dictionary, so changes made through it affect later lookups.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, MapNameConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
