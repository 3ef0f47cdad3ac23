/*
 * Loads a keyed list table of HundredLayerBattleLayerConfig rows from a Bright ByteBuf and keeps
 * them both in buffer order and in a dictionary by Id. Lookups return null for unknown ids, and
 * Resolve and TranslateText visit every row in list order.
 */
namespace cfg.Active
{ 
public class TbHundredLayerBattleLayerConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HundredLayerBattleLayerConfig> _dataMap;
    private readonly System.Collections.Generic.List<HundredLayerBattleLayerConfig> _dataList;
    
    public TbHundredLayerBattleLayerConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HundredLayerBattleLayerConfig>();
        _dataList = new System.Collections.Generic.List<HundredLayerBattleLayerConfig>();
        
        // Reads the row count once, then deserializes that many rows back to back; a count of 0 or
        // less leaves both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HundredLayerBattleLayerConfig _v;
            _v = HundredLayerBattleLayerConfig.DeserializeHundredLayerBattleLayerConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated Id, so a duplicate id aborts
            // construction after that row has already been added to the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HundredLayerBattleLayerConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HundredLayerBattleLayerConfig> DataList => _dataList;

    public HundredLayerBattleLayerConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HundredLayerBattleLayerConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HundredLayerBattleLayerConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
