/*
 * Reads one row of a Boos fighter table from a ByteBuf and exposes it as read-only properties: an
 * id, a level, a name and three integer lists. TbCSLandBoosFighterConfig in TbBoos.cs builds one
 * instance per row through DeserializeCSLandBoosFighterConfig and keys it by Id. That table also
 * calls Resolve and TranslateText on each row, and both have empty bodies here.
 */
namespace cfg.Boos
{

using System;

using Bright.Common;



[Serializable()]
public sealed class CSLandBoosFighterConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Fields are read in the order the data was written: Id, Lvl, Name, then Fighter, SecStar and
    /// StarScore, each list as a size followed by that many ints. Reordering or adding a read here
    /// shifts every later field and every later row in the buffer.
    /// </summary>
    public CSLandBoosFighterConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Lvl = _buf.ReadInt();
        Name = _buf.ReadString();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); Fighter = new System.Collections.Generic.List<int>(__n0); for(var __index0 = 0; __index0 < __n0; ++__index0) { int __e0;  __e0 = _buf.ReadInt();  Fighter.Add(__e0); }}
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); SecStar = new System.Collections.Generic.List<int>(__n0); for(var __index0 = 0; __index0 < __n0; ++__index0) { int __e0;  __e0 = _buf.ReadInt();  SecStar.Add(__e0); }}
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); StarScore = new System.Collections.Generic.List<int>(__n0); for(var __index0 = 0; __index0 < __n0; ++__index0) { int __e0;  __e0 = _buf.ReadInt();  StarScore.Add(__e0); }}
    }

    public static CSLandBoosFighterConfig DeserializeCSLandBoosFighterConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new CSLandBoosFighterConfig(_buf);
    }

    /// <summary>
    /// boosid，boos表的npcid
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// boos等级
    /// </summary>
    public int Lvl { get; private set; }
    /// <summary>
    /// boos名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 一阶阵容
    /// </summary>
    public System.Collections.Generic.List<int> Fighter { get; private set; }
    /// <summary>
    /// 二阶阵容
    /// </summary>
    public System.Collections.Generic.List<int> SecStar { get; private set; }
    /// <summary>
    /// 阶梯分数
    /// </summary>
    public System.Collections.Generic.List<int> StarScore { get; private set; }
   
    public const int __ID__ = -673125930;
    /// <summary>
    /// Returns the fixed __ID__ constant, so every instance of this row type reports the same type
    /// id.
    /// </summary>
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Produces text such as "{ Id:1,Lvl:2,Name:x,Fighter:...,}", with a comma after every
        // field including the last. The lists are formatted by StringUtil.CollectionToString.
        return "{ "
        + "Id:" + Id + ","
        + "Lvl:" + Lvl + ","
        + "Name:" + Name + ","
        + "Fighter:" + Bright.Common.StringUtil.CollectionToString(Fighter) + ","
        + "SecStar:" + Bright.Common.StringUtil.CollectionToString(SecStar) + ","
        + "StarScore:" + Bright.Common.StringUtil.CollectionToString(StarScore) + ","
        + "}";
    }
}

}
