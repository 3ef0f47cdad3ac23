/*
 * Loads PrayCostConfig rows from a ByteBuf into a list and a dictionary. Unlike the other tables
 * here, the dictionary key is each row's Count, not an Id. Resolve and TranslateText pass through
 * to every row.
 */
namespace cfg.Pet
{
/// <summary>
/// 消耗配置
/// </summary>
public class TbPrayCostConfig
{
    private readonly System.Collections.Generic.Dictionary<int, PrayCostConfig> _dataMap;
    private readonly System.Collections.Generic.List<PrayCostConfig> _dataList;
    
    public TbPrayCostConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, PrayCostConfig>();
        _dataList = new System.Collections.Generic.List<PrayCostConfig>();
        
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PrayCostConfig _v;
            _v = PrayCostConfig.DeserializePrayCostConfig(_buf);
            _dataList.Add(_v);
            // Because rows are keyed by Count, two rows with the same Count make Add throw.
            // Lookups below take a Count value; for example, Get(3) finds the row whose Count is
            // 3.
            _dataMap.Add(_v.Count, _v);
        }
    }

    /// <summary>
    /// DataMap and DataList return the live collections, so changes made through them affect every
    /// later lookup.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PrayCostConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<PrayCostConfig> DataList => _dataList;

    public PrayCostConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayCostConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public PrayCostConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
