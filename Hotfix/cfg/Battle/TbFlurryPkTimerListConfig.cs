/*
 * Loads every FlurryPkTimerListConfig row from a ByteBuf into a list in buffer order. The table
 * has no key, so rows are reached only by position or by iterating DataList. Resolve and
 * TranslateText visit each row once.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Battle
{
/// <summary>
///FlurryPkTimerListConfig
/// </summary>
public class TbFlurryPkTimerListConfig
{
    readonly List<FlurryPkTimerListConfig> _dataList;
    
    public TbFlurryPkTimerListConfig(ByteBuf _buf)
    {
        _dataList = new List<FlurryPkTimerListConfig>();
        // Reads the row count and then that many rows. There is no key, so duplicate rows are all
        // kept.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FlurryPkTimerListConfig _v;
            _v = FlurryPkTimerListConfig.DeserializeFlurryPkTimerListConfig(_buf);
            _dataList.Add(_v);
        }
    }
    public List<FlurryPkTimerListConfig> DataList => _dataList;


    /// <summary>
    /// Each row is resolved in list order.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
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
