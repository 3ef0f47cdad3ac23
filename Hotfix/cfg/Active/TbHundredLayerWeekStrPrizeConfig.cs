/*
 * Reads the HundredLayerWeekStrPrizeConfig table from a Bright ByteBuf into a row list and an
 * Id-keyed dictionary that hold the same row objects. Construction must finish before Resolve,
 * which walks the list and hands the table registry to each row. The same holds for TranslateText,
 * which hands each row the translator.
 */
namespace cfg.Active
{ 
public class TbHundredLayerWeekStrPrizeConfig
{
    private readonly System.Collections.Generic.Dictionary<int, HundredLayerWeekStrPrizeConfig> _dataMap;
    private readonly System.Collections.Generic.List<HundredLayerWeekStrPrizeConfig> _dataList;
    
    public TbHundredLayerWeekStrPrizeConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, HundredLayerWeekStrPrizeConfig>();
        _dataList = new System.Collections.Generic.List<HundredLayerWeekStrPrizeConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            HundredLayerWeekStrPrizeConfig _v;
            _v = HundredLayerWeekStrPrizeConfig.DeserializeHundredLayerWeekStrPrizeConfig(_buf);
            _dataList.Add(_v);
            // A second row with the same Id makes Dictionary.Add throw, so ids must be unique
            // within the table.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, HundredLayerWeekStrPrizeConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<HundredLayerWeekStrPrizeConfig> DataList => _dataList;

    /// <summary>
    /// Returns null for an absent id; callers must check the result before using it.
    /// </summary>
    public HundredLayerWeekStrPrizeConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HundredLayerWeekStrPrizeConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public HundredLayerWeekStrPrizeConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
