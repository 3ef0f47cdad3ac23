/*
 * Loads ZLAdventruePrizeConfig rows keyed by the pair of Id and Lv rather than by Id alone. The
 * constructor first reads all rows into a list in buffer order, then builds the pair-keyed
 * dictionary from that list. Get looks up by both values, while Resolve and TranslateText walk the
 * list.
 */
using Bright.Serialization;
using System.Collections.Generic;
using System;
using cfg;

namespace cfg.Active
{

public class TbZLAdventruePrizeConfig
{
    private readonly  List<ZLAdventruePrizeConfig> _dataList;
    
    private Dictionary<(int, int), ZLAdventruePrizeConfig> _dataMapUnion;

    public TbZLAdventruePrizeConfig(ByteBuf _buf)
    {
        _dataList = new List<ZLAdventruePrizeConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ZLAdventruePrizeConfig _v;
            _v = ZLAdventruePrizeConfig.DeserializeZLAdventruePrizeConfig(_buf);
            _dataList.Add(_v);
        }
        // The dictionary is filled only after every row has been read, so a row that fails to
        // deserialize leaves the map unbuilt.
        _dataMapUnion = new Dictionary<(int, int), ZLAdventruePrizeConfig>();
        foreach (var _v in _dataList)
        {
            // Rows (5,1) and (5,2) both load, but a second (5,1) makes Add throw, because the pair
            // must be unique even though an Id alone may repeat.
            _dataMapUnion.Add((_v.Id, _v.Lv), _v);
        }
        
    }

    public List<ZLAdventruePrizeConfig> DataList => _dataList;

    /// <summary>
    /// Both values must match a row; Get(5,3) returns null when only levels 1 and 2 exist for Id 5.
    /// </summary>
    public ZLAdventruePrizeConfig Get(int id, int lv) { if (!_dataMapUnion.TryGetValue((id, lv), out var v)) return null; return v; } 
    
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
