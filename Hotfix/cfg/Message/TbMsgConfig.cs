/*
 * Loads MsgConfig rows from a ByteBuf into a list and an Id-keyed dictionary, then serves lookups
 * through DataMap and GetOrDefault.
 */
namespace cfg.Message
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMsgConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MsgConfig> _dataMap;
    private readonly System.Collections.Generic.List<MsgConfig> _dataList;
    
    public TbMsgConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MsgConfig>();
        _dataList = new System.Collections.Generic.List<MsgConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MsgConfig _v;
            _v = MsgConfig.DeserializeMsgConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, ending construction with that row already
            // in the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, MsgConfig> DataMap => _dataMap;

    /// <summary>
    /// Returns null rather than throwing when no row has the given Id.
    /// </summary>
    public MsgConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
