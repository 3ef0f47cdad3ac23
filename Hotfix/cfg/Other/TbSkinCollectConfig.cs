/*
 * Reads SkinCollectConfig rows into a list, in stored order, and into a dictionary keyed by
 * SkinNum. The dictionary is exposed for lookups and the list drives translation.
 */
namespace cfg.Other
{
/// <summary>
/// Rows keyed by SkinNum.
/// </summary>
public class TbSkinCollectConfig
{
    private readonly System.Collections.Generic.Dictionary<int, SkinCollectConfig> _dataMap;
    private readonly System.Collections.Generic.List<SkinCollectConfig> _dataList;
    
    public TbSkinCollectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, SkinCollectConfig>();
        _dataList = new System.Collections.Generic.List<SkinCollectConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkinCollectConfig _v;
            _v = SkinCollectConfig.DeserializeSkinCollectConfig(_buf);
            _dataList.Add(_v);
            // A repeated SkinNum makes Dictionary.Add throw and ends the load.
            _dataMap.Add(_v.SkinNum, _v);
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so callers can alter the table's contents.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, SkinCollectConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
