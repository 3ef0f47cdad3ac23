/*
 * Loads the ShovelForTreasureTreasureConfig rows from a size-prefixed buffer. Each deserialized
 * row goes into a list that keeps buffer order and into a dictionary keyed by Id. The dictionary
 * serves the lookups, and the list drives Resolve and TranslateText so no row is skipped or
 * visited twice.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbShovelForTreasureTreasureConfig
{
    private readonly Dictionary<int, ShovelForTreasureTreasureConfig> _dataMap;
    private readonly List<ShovelForTreasureTreasureConfig> _dataList;
    
    public TbShovelForTreasureTreasureConfig(ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, ShovelForTreasureTreasureConfig>();
        _dataList = new List<ShovelForTreasureTreasureConfig>();
        
        // The loop counts down from the read size. A size of 4 runs the body four times and then
        // stops at zero.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ShovelForTreasureTreasureConfig _v;
            _v = ShovelForTreasureTreasureConfig.DeserializeShovelForTreasureTreasureConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id throws at this Add, so the table fails to load rather than silently
            // keeping one of the rows.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public Dictionary<int, ShovelForTreasureTreasureConfig> DataMap => _dataMap;
    public List<ShovelForTreasureTreasureConfig> DataList => _dataList;
    /// <summary>
    /// A miss returns null, so callers must check the result before using it.
    /// </summary>
    public ShovelForTreasureTreasureConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShovelForTreasureTreasureConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public ShovelForTreasureTreasureConfig this[int key] =>_dataMap.TryGetValue(key, out var v) ? v : null;
    
    
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }
    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
