/*
 * Loads WindowsTipsConfig rows from a ByteBuf into a list and a dictionary keyed by Id;
 * GetOrDefault is the only way to read them.
 */
namespace cfg.Message
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbWindowsTipsConfig
{
    private readonly System.Collections.Generic.Dictionary<int, WindowsTipsConfig> _dataMap;
    private readonly System.Collections.Generic.List<WindowsTipsConfig> _dataList;
    
    public TbWindowsTipsConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, WindowsTipsConfig>();
        _dataList = new System.Collections.Generic.List<WindowsTipsConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            WindowsTipsConfig _v;
            _v = WindowsTipsConfig.DeserializeWindowsTipsConfig(_buf);
            _dataList.Add(_v);
            // Duplicate Ids make Dictionary.Add throw, so Ids must be unique in the data.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// A missing key yields null, so callers must check before using Msg.
    /// </summary>
    public WindowsTipsConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
