/*
 * Deserializes RoadLampConfig records into a read-ordered list and an Id-keyed dictionary, both
 * exposed as properties. Resolve and TranslateText apply to every record in list order.
 */
using System;
using System.Collections.Generic;


namespace cfg.Other
{
public class TbRoadLampConfig
{
    private readonly Dictionary<int, RoadLampConfig> _dataMap;
    private readonly List<RoadLampConfig> _dataList;
    
    public TbRoadLampConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new Dictionary<int, RoadLampConfig>();
        _dataList = new List<RoadLampConfig>();
        
        // With a size of 2 the loop runs twice; with 0 it never runs.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RoadLampConfig _v;
            _v = RoadLampConfig.DeserializeRoadLampConfig(_buf);
            _dataList.Add(_v);
            // Dictionary.Add throws on a repeated Id.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the table's own dictionary, so changes through it affect later lookups.
    /// </summary>
    public Dictionary<int, RoadLampConfig> DataMap => _dataMap;
    public List<RoadLampConfig> DataList => _dataList;

    /// <summary>
    /// Missing keys give null.
    /// </summary>
    public RoadLampConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RoadLampConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public RoadLampConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _v in _dataList)
        {
            _v.Resolve(_tables);
        }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        foreach(var _v in _dataList)
        {
            _v.TranslateText(translator);
        }
    }
}
} 
