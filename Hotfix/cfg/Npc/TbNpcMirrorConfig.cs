/*
 * Loads NpcMirrorConfig rows from a ByteBuf into a list and a dictionary keyed by Id; GetOrDefault
 * is the only public read path.
 */
namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbNpcMirrorConfig
{
    private readonly System.Collections.Generic.Dictionary<int, NpcMirrorConfig> _dataMap;
    private readonly System.Collections.Generic.List<NpcMirrorConfig> _dataList;
    
    public TbNpcMirrorConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, NpcMirrorConfig>();
        _dataList = new System.Collections.Generic.List<NpcMirrorConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            NpcMirrorConfig _v;
            _v = NpcMirrorConfig.DeserializeNpcMirrorConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw and stops loading.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns null when no row has the given Id.
    /// </summary>
    public NpcMirrorConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// NpcMirrorConfig.TranslateText is empty, so this changes nothing.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
