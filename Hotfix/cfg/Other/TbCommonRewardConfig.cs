/*
 * Turns a serialized buffer into a table of common reward records, held both as an ordered list
 * and as a dictionary keyed by Id; the constructor fills both, and Resolve and TranslateText then
 * visit every record in list order.
 */
namespace cfg.Other
{
public class TbCommonRewardConfig
{
    private readonly System.Collections.Generic.Dictionary<int, CommonRewardConfig> _dataMap;
    private readonly System.Collections.Generic.List<CommonRewardConfig> _dataList;
    
    public TbCommonRewardConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, CommonRewardConfig>();
        _dataList = new System.Collections.Generic.List<CommonRewardConfig>();
        
        // The loop follows the count read first: with a count of 2 it deserializes exactly two
        // records, one after another from the buffer.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CommonRewardConfig _v;
            _v = CommonRewardConfig.DeserializeCommonRewardConfig(_buf);
            _dataList.Add(_v);
            // A second record with the same Id makes Dictionary.Add throw, so the table is never
            // built.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, CommonRewardConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<CommonRewardConfig> DataList => _dataList;

    public CommonRewardConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommonRewardConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public CommonRewardConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
