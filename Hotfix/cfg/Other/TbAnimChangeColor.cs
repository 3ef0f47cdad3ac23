/*
 * Builds a table of AnimChangeColor rows from a ByteBuf, storing each in a read-order list and in
 * a dictionary keyed by TargetAnimID rather than by an Id. Resolve and TranslateText forward to
 * every row through the list.
 */
namespace cfg.Other
{
public class TbAnimChangeColor
{
    private readonly System.Collections.Generic.Dictionary<int, AnimChangeColor> _dataMap;
    private readonly System.Collections.Generic.List<AnimChangeColor> _dataList;
    
    public TbAnimChangeColor(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, AnimChangeColor>();
        _dataList = new System.Collections.Generic.List<AnimChangeColor>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            AnimChangeColor _v;
            _v = AnimChangeColor.DeserializeAnimChangeColor(_buf);
            _dataList.Add(_v);
            // Two rows with the same TargetAnimID make Dictionary.Add throw ArgumentException.
            _dataMap.Add(_v.TargetAnimID, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, AnimChangeColor> DataMap => _dataMap;
    public System.Collections.Generic.List<AnimChangeColor> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer all return null for an absent TargetAnimID instead of
    /// throwing, so callers must check the result.
    /// </summary>
    public AnimChangeColor GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimChangeColor Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AnimChangeColor this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
