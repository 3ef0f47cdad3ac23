/*
 * Loads FpPoolItemConfig rows from a buffer into both a list and a dictionary keyed by Id.
 * GetOrDefault answers lookups through the dictionary, and TranslateText forwards the translator
 * over the list.
 */
namespace cfg.HpFp
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFpPoolItemConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FpPoolItemConfig> _dataMap;
    private readonly System.Collections.Generic.List<FpPoolItemConfig> _dataList;
    
    public TbFpPoolItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FpPoolItemConfig>();
        _dataList = new System.Collections.Generic.List<FpPoolItemConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FpPoolItemConfig _v;
            _v = FpPoolItemConfig.DeserializeFpPoolItemConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, which ends construction with that row
            // already in the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns null rather than throwing when no row has the key, so callers must check the result.
    /// For example, key 5 with no row of Id 5 gives null.
    /// </summary>
    public FpPoolItemConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
