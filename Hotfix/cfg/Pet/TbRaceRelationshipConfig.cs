/*
 * Loads RaceRelationshipConfig rows from a ByteBuf, storing them in read order in a list and by Id
 * in a dictionary. Resolve and TranslateText run over the list, so each row handles its own links
 * and text.
 */
namespace cfg.Pet
{
/// <summary>
/// 种族间关系配置
/// </summary>
public class TbRaceRelationshipConfig
{
    private readonly System.Collections.Generic.Dictionary<int, RaceRelationshipConfig> _dataMap;
    private readonly System.Collections.Generic.List<RaceRelationshipConfig> _dataList;
    
    public TbRaceRelationshipConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, RaceRelationshipConfig>();
        _dataList = new System.Collections.Generic.List<RaceRelationshipConfig>();
        
        // ReadSize gives the row count, and rows are read one after another from the same buffer.
        // A count of 0 yields an empty table, and duplicate Ids make Add throw.
        for (int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RaceRelationshipConfig _v;
            _v = RaceRelationshipConfig.DeserializeRaceRelationshipConfig(_buf);
            _dataList.Add(_v);
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, RaceRelationshipConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<RaceRelationshipConfig> DataList => _dataList;

    public RaceRelationshipConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RaceRelationshipConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    /// <summary>
    /// The indexer returns null for a missing Id, rather than throwing KeyNotFoundException as a
    /// plain dictionary indexer would.
    /// </summary>
    public RaceRelationshipConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
