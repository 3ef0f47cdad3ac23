/*
 * Deserializes EquipScoreLevelConfig rows from a buffer and keeps them twice: in a list in the
 * order read and in a dictionary by Id. Once built, the table only forwards calls. Resolve gives
 * each row the shared table map, and TranslateText gives each row the translator.
 */
namespace cfg.Item {
public class TbEquipScoreLevelConfig
{
    private readonly System.Collections.Generic.Dictionary<int, EquipScoreLevelConfig> _dataMap;
    private readonly System.Collections.Generic.List<EquipScoreLevelConfig> _dataList;
    
    public TbEquipScoreLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, EquipScoreLevelConfig>();
        _dataList = new System.Collections.Generic.List<EquipScoreLevelConfig>();
        
        // One record is read per iteration. With a size of 0 nothing is read and every lookup
        // later returns null.
        for(int ii = _buf.ReadSize() ; ii > 0 ; --ii)
        {
            EquipScoreLevelConfig _v;
            _v = EquipScoreLevelConfig.DeserializeEquipScoreLevelConfig(_buf);
            _dataList.Add(_v);
            // Ids must be unique: Dictionary.Add throws ArgumentException on a repeat.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// DataMap and DataList return the live collections, not copies, so any change through them
    /// alters what lookups see.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, EquipScoreLevelConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<EquipScoreLevelConfig> DataList => _dataList;

    public EquipScoreLevelConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipScoreLevelConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public EquipScoreLevelConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
