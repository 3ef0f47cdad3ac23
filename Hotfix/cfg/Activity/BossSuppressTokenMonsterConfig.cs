/*
 * Holds one boss entry read from a ByteBuf. It mixes scalars with three lists, each stored as a
 * count followed by its elements: monster ids, formation ids and Award_s rewards. Only the reward
 * list holds nested beans, so Resolve and TranslateText walk just that list. ToString prints the
 * lists through CollectionToString.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Activity
{
/// <summary>
///boss对应怪物
/// </summary>
public sealed class BossSuppressTokenMonsterConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each list is read as a count and then that many elements. The count is capped by _buf.Size
    /// with Math.Min, and both the list capacity and the loop use the capped value. For example, a
    /// count of 3 with Size 100 gives three reads, while a count larger than Size reads only Size
    /// elements.
    /// </summary>
    public BossSuppressTokenMonsterConfig(ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        {int _n = System.Math.Min(_buf.ReadSize(), _buf.Size); Monster = new System.Collections.Generic.List<int>(_n);for(var i = 0 ; i < _n ; i++) { int _e;  _e = _buf.ReadInt(); Monster.Add(_e);}}
        {int _n = System.Math.Min(_buf.ReadSize(), _buf.Size); Formation = new System.Collections.Generic.List<int>(_n);for(var i = 0 ; i < _n ; i++) { int _e;  _e = _buf.ReadInt(); Formation.Add(_e);}}
        NpcImage = _buf.ReadInt();
        NpcName = _buf.ReadString();
        {int _n = System.Math.Min(_buf.ReadSize(), _buf.Size); BossAwards = new System.Collections.Generic.List<Award_s>(_n);for(var i = 0 ; i < _n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); BossAwards.Add(_e);}}
    }

    /// <summary>
    /// The factory forwards to the constructor and moves the buffer past one boss entry.
    /// </summary>
    public static BossSuppressTokenMonsterConfig DeserializeBossSuppressTokenMonsterConfig(ByteBuf _buf)
    {
        return new cfg.Activity.BossSuppressTokenMonsterConfig(_buf);
    }

    /// <summary>
    ///boss序号
    /// </summary>
    public int Index { get; private set; }
    /// <summary>
    ///战斗胜利关联怪物数组，与副本表的关联怪物是一样的
    /// </summary>
    public List<int> Monster { get; private set; }
    /// <summary>
    ///开服时间为0时使用（活动中使用action）
    /// </summary>
    public List<int> Formation { get; private set; }
    /// <summary>
    ///与boss形象id一致
    /// </summary>
    public int NpcImage { get; private set; }
    /// <summary>
    ///与npc表中的Name一致
    /// </summary>
    public string NpcName { get; private set; }
    /// <summary>
    ///击杀奖励与副本击杀奖励一致
    /// </summary>
    public List<Award_s> BossAwards { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant to identify this bean type.
    /// </summary>
    public const int __ID__ = 806773220;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The constructor always creates BossAwards, even when it is empty, so this loop never sees a
    /// null list. The ?. skips null elements.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _e in BossAwards) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in  BossAwards) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Lists are printed through CollectionToString, and the scalar fields are concatenated
    /// directly.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "Monster:" + Bright.Common.StringUtil.CollectionToString(Monster) + ","
        + "Formation:" + Bright.Common.StringUtil.CollectionToString(Formation) + ","
        + "NpcImage:" + NpcImage + ","
        + "NpcName:" + NpcName + ","
        + "BossAwards:" + Bright.Common.StringUtil.CollectionToString(BossAwards) + ","
        + "}";
    }
}
}
