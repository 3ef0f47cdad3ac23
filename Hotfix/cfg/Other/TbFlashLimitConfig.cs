/*
 * Holds flash-limit records read from a byte buffer, each reachable in buffer order through
 * DataList and by Id through DataMap; the same instance sits in both, and Resolve and
 * TranslateText are passed through to every record.
 */
namespace cfg.Other
{
public class TbFlashLimitConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FlashLimitConfig> _dataMap;
    private readonly System.Collections.Generic.List<FlashLimitConfig> _dataList;
    
    public TbFlashLimitConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FlashLimitConfig>();
        _dataList = new System.Collections.Generic.List<FlashLimitConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FlashLimitConfig _v;
            _v = FlashLimitConfig.DeserializeFlashLimitConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id makes Dictionary.Add throw, and the exception escapes the
            // constructor.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, FlashLimitConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FlashLimitConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer share one body and return null for a missing Id.
    /// </summary>
    public FlashLimitConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlashLimitConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlashLimitConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Resolve visits records in the order they were read.
    /// </summary>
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
