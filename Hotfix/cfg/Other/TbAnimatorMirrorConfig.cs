/*
 * Builds a table of AnimatorMirrorConfig rows from a ByteBuf into a read-order list and an
 * Id-keyed dictionary. GetOrDefault, Get and the indexer look up the dictionary and return null
 * when the Id is absent.
 */
namespace cfg.Other
{
public class TbAnimatorMirrorConfig
{
    private readonly System.Collections.Generic.Dictionary<int, AnimatorMirrorConfig> _dataMap;
    private readonly System.Collections.Generic.List<AnimatorMirrorConfig> _dataList;
    
    public TbAnimatorMirrorConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, AnimatorMirrorConfig>();
        _dataList = new System.Collections.Generic.List<AnimatorMirrorConfig>();
        
        // The loop counts down from ReadSize and reads one row per pass, so exactly that many rows
        // are consumed from the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            AnimatorMirrorConfig _v;
            _v = AnimatorMirrorConfig.DeserializeAnimatorMirrorConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, AnimatorMirrorConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<AnimatorMirrorConfig> DataList => _dataList;

    public AnimatorMirrorConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimatorMirrorConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimatorMirrorConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Resolve walks the list, so rows are resolved in the order they were read.
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }

}
}
