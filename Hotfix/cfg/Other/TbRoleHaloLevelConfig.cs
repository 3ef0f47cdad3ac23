/*
 * Loads a table of RoleHaloLevelConfig rows. The constructor reads every row into a list, then
 * indexes the list by the (Id, Level) pair for Get. Resolve and TranslateText forward to each row.
 */
namespace cfg.Other
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public class TbRoleHaloLevelConfig
{
    private readonly System.Collections.Generic.List<RoleHaloLevelConfig> _dataList;
    private System.Collections.Generic.Dictionary<(int Id, int Level ), RoleHaloLevelConfig> _dataMapUnion;

    public TbRoleHaloLevelConfig(ByteBuf _buf)
    {

        _dataList = new System.Collections.Generic.List<RoleHaloLevelConfig>();
        
        // The row count comes first in the buffer; a count of zero or less leaves the table empty.
        for(var n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RoleHaloLevelConfig _v;
            _v = RoleHaloLevelConfig.DeserializeRoleHaloLevelConfig(_buf);
            _dataList.Add(_v);
        }
        
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int Id, int Level ), RoleHaloLevelConfig>();
        foreach(var _v in _dataList)
        { 
            // Dictionary.Add throws if two rows share both Id and Level, so one duplicate pair
            // stops the whole table from loading.
            _dataMapUnion.Add((_v.Id, _v.Level), _v); 
        }
    }

    public System.Collections.Generic.List<RoleHaloLevelConfig> DataList => _dataList;
    /// <summary>
    /// Returns null on a miss, e.g. Get(5, 3) when no row has Id 5 at Level 3.
    /// </summary>
    public RoleHaloLevelConfig Get(int id, int level) => _dataMapUnion.TryGetValue((id, level), out var v) ? v : null;
    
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
