/*
 * Reads RoleHeadImageConfig rows from a buffer into both a list, in stored order, and a dictionary
 * keyed by each row's Image. Rows can then be fetched by Image or all translated in order.
 */
namespace cfg.Other
{
/// <summary>
/// Rows keyed by Image.
/// </summary>
public class TbRoleHeadImageConfig
{
    private readonly System.Collections.Generic.Dictionary<int, RoleHeadImageConfig> _dataMap;
    private readonly System.Collections.Generic.List<RoleHeadImageConfig> _dataList;
    
    public TbRoleHeadImageConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RoleHeadImageConfig>();
        _dataList = new System.Collections.Generic.List<RoleHeadImageConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RoleHeadImageConfig _v;
            _v = RoleHeadImageConfig.DeserializeRoleHeadImageConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws if two rows share an Image, which stops the whole load.
            _dataMap.Add(_v.Image, _v);
        }
    }

    /// <summary>
    /// Returns null rather than throwing when no row has this Image.
    /// </summary>
    public RoleHeadImageConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
