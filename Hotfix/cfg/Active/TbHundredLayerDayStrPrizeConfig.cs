/*
 * Builds an in-memory table of HundredLayerDayStrPrizeConfig rows from a Bright ByteBuf and stores
 * them twice: in a list that preserves read order and in a dictionary keyed by each row's Id.
 * Callers look rows up by id and later run Resolve and TranslateText across the whole list.
 */
namespace cfg.Active
{ 
public class TbHundredLayerDayStrPrizeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HundredLayerDayStrPrizeConfig> _dataMap;
    private readonly System.Collections.Generic.List<HundredLayerDayStrPrizeConfig> _dataList;
    
    public TbHundredLayerDayStrPrizeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HundredLayerDayStrPrizeConfig>();
        _dataList = new System.Collections.Generic.List<HundredLayerDayStrPrizeConfig>();
        
        // The loop counts down from the size prefix, so exactly that many rows are consumed from
        // the buffer; zero rows yields an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HundredLayerDayStrPrizeConfig _v;
            _v = HundredLayerDayStrPrizeConfig.DeserializeHundredLayerDayStrPrizeConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HundredLayerDayStrPrizeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HundredLayerDayStrPrizeConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave identically: a missing key returns null rather than
    /// throwing.
    /// </summary>
    public HundredLayerDayStrPrizeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HundredLayerDayStrPrizeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HundredLayerDayStrPrizeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
