/*
 * Holds one record decoded from a ByteBuf. The constructor reads Id, Level, a list of Award_s
 * entries and a string-to-double map in that fixed order, and the private setters mean the values
 * are only assigned there. Resolve and TranslateText only walk UpgradeCost, because Attr holds
 * plain numbers.
 */
namespace cfg.Other
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class RoleHaloLevelConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Counts for UpgradeCost and Attr are capped by _buf.Size, so a stored count of 1000 with Size
    /// 40 reads only 40 entries. A repeated Attr key makes Dictionary.Add throw, and the record
    /// fails to load.
    /// </summary>
    public RoleHaloLevelConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Level = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);UpgradeCost = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); UpgradeCost.Add(_e0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Attr = new System.Collections.Generic.Dictionary<string, double>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString();  double _v0;  _v0 = _buf.ReadDouble();Attr.Add(_k0, _v0);}}
    }

    public static RoleHaloLevelConfig DeserializeRoleHaloLevelConfig(ByteBuf _buf)
    {
        return new cfg.Other.RoleHaloLevelConfig(_buf);
    }

    public int Id { get; private set; }
    public int Level { get; private set; }
    public System.Collections.Generic.List<Award_s> UpgradeCost { get; private set; }
    public System.Collections.Generic.Dictionary<string, double> Attr { get; private set; }

    public const int __ID__ = 299139734;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Null list entries are skipped by the ?. call.
        foreach (var _e in UpgradeCost) { _e?.Resolve(_tables); }
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach (var _e in UpgradeCost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Level:" + Level + ","
        + "UpgradeCost:" + Bright.Common.StringUtil.CollectionToString(UpgradeCost) + ","
        + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
        + "}";
    }
}
}
