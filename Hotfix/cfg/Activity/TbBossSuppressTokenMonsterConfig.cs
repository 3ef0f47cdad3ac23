/*
 * Loads the boss-suppress token monster rows from a ByteBuf into a list in read order and a
 * dictionary keyed by each row's Index, not an Id. DataMap and DataList return the fields
 * themselves, not copies. Resolve and TranslateText walk the list in load order.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;


namespace cfg.Activity
{
public class TbBossSuppressTokenMonsterConfig
{
    private readonly System.Collections.Generic.Dictionary<int, BossSuppressTokenMonsterConfig> _dataMap;
    private readonly System.Collections.Generic.List<BossSuppressTokenMonsterConfig> _dataList;
    
    public TbBossSuppressTokenMonsterConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, BossSuppressTokenMonsterConfig>();
        _dataList = new System.Collections.Generic.List<BossSuppressTokenMonsterConfig>();
        
        // The count is read once with no cap against the buffer, and the loop runs it down to
        // zero, so a count of 0 leaves both collections empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BossSuppressTokenMonsterConfig _v;
            _v = BossSuppressTokenMonsterConfig.DeserializeBossSuppressTokenMonsterConfig(_buf);
            _dataList.Add(_v);
            // Keying on Index means two rows sharing an Index make Dictionary.Add throw, after the
            // second row has already been added to the list.
            _dataMap.Add(_v.Index, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, BossSuppressTokenMonsterConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<BossSuppressTokenMonsterConfig> DataList => _dataList;

    /// <summary>
    /// All three lookups return null for an unknown Index, so callers must null-check the result.
    /// </summary>
    public BossSuppressTokenMonsterConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BossSuppressTokenMonsterConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public BossSuppressTokenMonsterConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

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
