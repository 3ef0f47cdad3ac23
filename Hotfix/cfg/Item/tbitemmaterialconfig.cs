/*
 * Reads ItemMaterialConfig rows from a buffer into a list that keeps read order and an Id-keyed
 * dictionary over the same rows. Once loaded, Resolve forwards the table map and TranslateText
 * forwards the translator to each row in list order.
 */
namespace cfg.Item {
public class TbItemMaterialConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ItemMaterialConfig> _dataMap;
    private readonly System.Collections.Generic.List<ItemMaterialConfig> _dataList;
    
    public TbItemMaterialConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ItemMaterialConfig>();
        _dataList = new System.Collections.Generic.List<ItemMaterialConfig>();
        
        // Each iteration consumes exactly one record; the loop runs as many times as ReadSize
        // reports, so an empty table reads none.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            ItemMaterialConfig _v;
            _v = ItemMaterialConfig.DeserializeItemMaterialConfig(_buf);
            _dataList.Add(_v);
            // Duplicate Ids throw from Dictionary.Add, so each Id maps to a single row.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// The returned dictionary is the table's own instance, so changes through it alter every later
    /// lookup.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, ItemMaterialConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ItemMaterialConfig> DataList => _dataList;

    public ItemMaterialConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemMaterialConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ItemMaterialConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
