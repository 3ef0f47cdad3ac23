using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Battle
{
/// <summary>
///FlurryPkBaseConfig
/// </summary>
public class TbFlurryPkBaseConfig
{
    /// <summary>
    /// The whole table is a single row, so every property below reads straight from it and there is
    /// no key lookup.
    /// </summary>
    readonly FlurryPkBaseConfig _data;

    /// <summary>
    /// Expects the row count first, then exactly one row. The properties below are only usable once
    /// this constructor has succeeded.
    /// </summary>
    public TbFlurryPkBaseConfig(ByteBuf _buf)
    {
        // Any count other than 1 stops loading here. That includes a count of 0 or 2, so an empty
        // or duplicated row fails instead of yielding a partly filled config.
        if (_buf.ReadSize() != 1)
        {
            throw new SerializationException("table mode=one, but size != 1");
        }
        _data = FlurryPkBaseConfig.DeserializeFlurryPkBaseConfig(_buf);
    }
    
    /// <summary>
    ///启航第几周
    /// </summary>
    public int ActiveLine => _data.ActiveLine;
    /// <summary>
    ///进入轮次
    /// </summary>
    public int EnterLine => _data.EnterLine;
    /// <summary>
    ///胜利积分
    /// </summary>
    public int WinScore => _data.WinScore;
    /// <summary>
    ///失败积分
    /// </summary>
    public int LosScore => _data.LosScore;
    /// <summary>
    ///轮空积分
    /// </summary>
    public int NoMatchScire => _data.NoMatchScire;
    /// <summary>
    ///组队人数上限
    /// </summary>
    public int TeamLimit => _data.TeamLimit;
    /// <summary>
    ///组队等级差距上限
    /// </summary>
    public int LevelLimit => _data.LevelLimit;
    /// <summary>
    ///战斗最大时间
    /// </summary>
    public int FightMaxTime => _data.FightMaxTime;
    /// <summary>
    ///休战时长
    /// </summary>
    public int FightRestTime => _data.FightRestTime;
    /// <summary>
    ///前往报名NPC
    /// </summary>
    public int EnterNpc => _data.EnterNpc;
    /// <summary>
    ///报名ui前往地图
    /// </summary>
    public Dictionary<string,int> EnterMap => _data.EnterMap;
    /// <summary>
    ///报名时间范围
    /// </summary>
    public Dictionary<string,int> SignTime => _data.SignTime;
    /// <summary>
    ///等待时间
    /// </summary>
    public Dictionary<string,int> WaitTime => _data.WaitTime;
    /// <summary>
    ///匹配时间
    /// </summary>
    public Dictionary<string,int> MatchTime => _data.MatchTime;

    /// <summary>
    /// Passes the shared table registry to the single row so it can link its references. Call this
    /// after every table has been constructed.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    /// <summary>
    /// The translator receives two strings and returns the text to use. The row decides which of
    /// its fields it applies to.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }

}

}
