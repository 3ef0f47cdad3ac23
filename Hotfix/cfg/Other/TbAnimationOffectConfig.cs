/*
 * Builds a table of AnimationOffectConfig rows from a ByteBuf, adding each to a read-order list
 * and to a dictionary keyed by its ID property. Lookups read the dictionary, while Resolve and
 * TranslateText forward to each row through the list.
 */
namespace cfg.Other
{
public class TbAnimationOffectConfig
{
    private readonly System.Collections.Generic.Dictionary<int, AnimationOffectConfig> _dataMap;
    private readonly System.Collections.Generic.List<AnimationOffectConfig> _dataList;
    
    public TbAnimationOffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, AnimationOffectConfig>();
        _dataList = new System.Collections.Generic.List<AnimationOffectConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            AnimationOffectConfig _v;
            _v = AnimationOffectConfig.DeserializeAnimationOffectConfig(_buf);
            _dataList.Add(_v);
            // The key is the all-capitals ID. A repeated ID makes Dictionary.Add throw
            // ArgumentException, and the constructor fails.
            _dataMap.Add(_v.ID, _v);
        }
    }

    /// <summary>
    /// DataMap and DataList return the live collections, so changes made through them alter what
    /// lookups and Resolve see.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, AnimationOffectConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<AnimationOffectConfig> DataList => _dataList;

    public AnimationOffectConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimationOffectConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimationOffectConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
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
