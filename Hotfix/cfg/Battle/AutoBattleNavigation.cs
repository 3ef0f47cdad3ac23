/*
 * Reads one navigation record from a Bright ByteBuf into read-only properties and prints it back
 * through ToString. The static factory is the entry point and only runs the constructor, which
 * reads every field in one fixed order from the shared buffer position. That read order must match
 * the byte layout exactly. Resolve and TranslateText have empty bodies, so the record holds only
 * what the constructor read.
 */
using System.Collections.Generic;
using System.Linq;
using Bright.Serialization;
using System.Collections.Generic;
using UnityEngine;

namespace cfg.Battle {
public sealed class AutoBattleNavigation :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each read advances the buffer, so moving, adding or dropping one read shifts every field
    /// after it without any error. Each list count prefix is capped at _buf.Size: a prefix of 5
    /// with a Size of 3 creates and reads only 3 elements. The Element map gets capacity n0*3/2, so
    /// 4 entries reserve 6 slots. A repeated string key makes Dictionary.Add throw, which aborts
    /// the record.
    /// </summary>
    public AutoBattleNavigation(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);BelongLevel = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); BelongLevel.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);RecommendLevel = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); RecommendLevel.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Element = new System.Collections.Generic.Dictionary<string, int>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString(); int _v0;  _v0 = _buf.ReadInt(); Element.Add(_k0, _v0);}}
        // PredecessorTaskID is a single int that sits between the Element map and the MonsterID
        // list in the layout.
        PredecessorTaskID = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);MonsterID = new System.Collections.Generic.List<int>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); MonsterID.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);MonsterLevel = new System.Collections.Generic.List<Vector2>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { UnityEngine.Vector2 _e0;  _e0 = _buf.ReadUnityVector2(); MonsterLevel.Add(_e0);}}
        // WayId is the last read, so it leaves the buffer positioned just past this record.
        WayId = _buf.ReadInt();
    }

    /// <summary>
    /// Runs the constructor, which consumes this record's bytes from _buf.
    /// </summary>
    public static AutoBattleNavigation DeserializeAutoBattleNavigation(ByteBuf _buf)
    {
        return new cfg.Battle.AutoBattleNavigation(_buf);
    }

    /// <summary>
    /// 自动战斗导航表
    /// </summary>
    public int Id { get; private set; }
    public string Name { get; private set; }
    /// <summary>
    /// 标签
    /// </summary>
    public System.Collections.Generic.List<int> BelongLevel { get; private set; }
    /// <summary>
    /// 推荐等级
    /// </summary>
    public System.Collections.Generic.List<int> RecommendLevel { get; private set; }
    /// <summary>
    /// 推荐属性
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> Element { get; private set; }
    /// <summary>
    /// 前置条件
    /// </summary>
    public int PredecessorTaskID { get; private set; }
    /// <summary>
    /// 战斗怪物ID
    /// </summary>
    public System.Collections.Generic.List<int> MonsterID { get; private set; }
    /// <summary>
    /// 怪物对应的说明
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.Vector2> MonsterLevel { get; private set; }
    /// <summary>
    /// 完成任务后的引导
    /// </summary>
    public int WayId { get; private set; }

    public const int __ID__ = -1856331727;
    /// <summary>
    /// Returns the __ID__ constant, the same value for every instance of this type.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// With an empty body, a call changes nothing, whatever table map is passed.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Lists the fields in declaration order, each as Name:value followed by a comma, including
    /// after WayId. Collections go through StringUtil.CollectionToString, and a null Name
    /// concatenates as an empty string.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "BelongLevel:" + Bright.Common.StringUtil.CollectionToString(BelongLevel) + ","
        + "RecommendLevel:" + Bright.Common.StringUtil.CollectionToString(RecommendLevel) + ","
        + "Element:" + Bright.Common.StringUtil.CollectionToString(Element) + ","
        + "PredecessorTaskID:" + PredecessorTaskID + ","
        + "MonsterID:" + Bright.Common.StringUtil.CollectionToString(MonsterID) + ","
        + "MonsterLevel:" + Bright.Common.StringUtil.CollectionToString(MonsterLevel) + ","
        + "WayId:" + WayId + ","
        + "}";
    }
}

}
