/*
 * Builds a flash-sale table from a byte buffer: the constructor reads a count, deserializes that
 * many records, and indexes each one by Id while also keeping it in a list; later calls fan
 * Resolve and TranslateText out to every record.
 */
namespace cfg.Other
{
public class TbFlashSaleConfig
{
    private readonly System.Collections.Generic.Dictionary<int, FlashSaleConfig> _dataMap;
    private readonly System.Collections.Generic.List<FlashSaleConfig> _dataList;
    
    public TbFlashSaleConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, FlashSaleConfig>();
        _dataList = new System.Collections.Generic.List<FlashSaleConfig>();
        
        // With a count of 4 the body runs for n = 4, 3, 2, 1.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FlashSaleConfig _v;
            _v = FlashSaleConfig.DeserializeFlashSaleConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique, or Dictionary.Add throws.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Callers receive the live collections rather than copies.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, FlashSaleConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<FlashSaleConfig> DataList => _dataList;

    /// <summary>
    /// A missing Id returns null.
    /// </summary>
    public FlashSaleConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlashSaleConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public FlashSaleConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
