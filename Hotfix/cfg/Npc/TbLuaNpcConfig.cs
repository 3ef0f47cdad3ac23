/*
 * Loads LuaNpcConfig rows from a ByteBuf into a list and an Id-keyed dictionary, then serves them
 * through DataMap, GetOrDefault and Get.
 */
namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbLuaNpcConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LuaNpcConfig> _dataMap;
    private readonly System.Collections.Generic.List<LuaNpcConfig> _dataList;
    
    public TbLuaNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LuaNpcConfig>();
        _dataList = new System.Collections.Generic.List<LuaNpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LuaNpcConfig _v;
            _v = LuaNpcConfig.DeserializeLuaNpcConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws if two rows share an Id, so Ids must be unique.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Exposes the live dictionary, not a copy.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, LuaNpcConfig> DataMap => _dataMap;

    public LuaNpcConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// Behaves exactly like GetOrDefault: a missing key gives null, not an exception.
    /// </summary>
    public LuaNpcConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
