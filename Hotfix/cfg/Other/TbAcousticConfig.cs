/*
 * Builds a table of AcousticConfig rows from a ByteBuf, keeping them both in read order in a list
 * and keyed by Id in a dictionary. Lookups go through the dictionary. Resolve and TranslateText
 * walk the list, so each row is visited once in read order.
 */
namespace cfg.Other
{
public class TbAcousticConfig
{
    private readonly System.Collections.Generic.Dictionary<int, AcousticConfig> _dataMap;
    private readonly System.Collections.Generic.List<AcousticConfig> _dataList;
    
    public TbAcousticConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, AcousticConfig>();
        _dataList = new System.Collections.Generic.List<AcousticConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            AcousticConfig _v;
            _v = AcousticConfig.DeserializeAcousticConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws ArgumentException on a repeated Id, which aborts construction;
            // by then the row has already been appended to the list.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, AcousticConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<AcousticConfig> DataList => _dataList;

    public AcousticConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AcousticConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AcousticConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
