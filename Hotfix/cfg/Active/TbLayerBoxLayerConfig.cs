/*
 * Loads LayerBoxLayerConfig rows from a Bright ByteBuf and keeps them in a list ordered as read
 * and in a dictionary keyed by Id, both referring to the same objects. Id lookups return null when
 * absent, and Resolve and TranslateText run over every row.
 */
namespace cfg.Active
{ 
public class TbLayerBoxLayerConfig
{
    private readonly System.Collections.Generic.Dictionary<int, LayerBoxLayerConfig> _dataMap;
    private readonly System.Collections.Generic.List<LayerBoxLayerConfig> _dataList;
    
    public TbLayerBoxLayerConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, LayerBoxLayerConfig>();
        _dataList = new System.Collections.Generic.List<LayerBoxLayerConfig>();
        
        // n starts at the size prefix and counts down, reading one row per pass; a count of 0
        // reads nothing.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            LayerBoxLayerConfig _v;
            _v = LayerBoxLayerConfig.DeserializeLayerBoxLayerConfig(_buf);
            _dataList.Add(_v);
            // A duplicate id throws here and leaves the constructor incomplete.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, LayerBoxLayerConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<LayerBoxLayerConfig> DataList => _dataList;

    public LayerBoxLayerConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LayerBoxLayerConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public LayerBoxLayerConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
