/*
 * Loads EquipScoreWeightConfig rows from a serialized buffer into a read-order list and an
 * Id-keyed dictionary sharing the same objects. Resolve and TranslateText simply iterate the list,
 * forwarding the table map or translator to each row.
 */
namespace cfg.Item {
public class TbEquipScoreWeightConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EquipScoreWeightConfig> _dataMap;
    private readonly System.Collections.Generic.List<EquipScoreWeightConfig> _dataList;
    
    public TbEquipScoreWeightConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipScoreWeightConfig>();
        _dataList = new System.Collections.Generic.List<EquipScoreWeightConfig>();
        
        // The size prefix drives how many records are consumed. For example, 5 means five records
        // are deserialized in sequence from the current buffer position.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            EquipScoreWeightConfig _v;
            _v = EquipScoreWeightConfig.DeserializeEquipScoreWeightConfig(_buf);
            _dataList.Add(_v);
            // A duplicate Id throws from Dictionary.Add, so the table never holds two rows under
            // one key.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, EquipScoreWeightConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipScoreWeightConfig> DataList => _dataList;

    public EquipScoreWeightConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipScoreWeightConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// The indexer returns null for an absent key instead of raising KeyNotFoundException as a
    /// plain dictionary index would.
    /// </summary>
    public EquipScoreWeightConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
