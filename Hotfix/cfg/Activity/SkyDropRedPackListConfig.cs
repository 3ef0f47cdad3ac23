/*
 * Reads one red-pack list row from a ByteBuf in a fixed order: Id, Name, Style, Pool, the Show, On
 * and Off string-to-double maps, then ResetSec. The order of the reads in the constructor is the
 * wire order, so moving any read shifts every later value. DeserializeSkyDropRedPackListConfig
 * only forwards to the constructor. Resolve and TranslateText are empty because no field holds a
 * nested bean, and ToString lists every field.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Activity
{
public sealed class SkyDropRedPackListConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1244400537;
    public override int GetTypeId() => __ID__;

    public SkyDropRedPackListConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        Style = _buf.ReadInt();
        Pool = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Show = new System.Collections.Generic.Dictionary<string, double>(n*3/2);for(var i = 0 ; i < n ; i++) { string _k;  _k = _buf.ReadString(); double _v;  _v = _buf.ReadDouble();Show.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);On = new System.Collections.Generic.Dictionary<string, double>(n*3/2);for(var i = 0 ; i < n ; i++) { string _k;  _k = _buf.ReadString(); double _v;  _v = _buf.ReadDouble();On.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Off = new System.Collections.Generic.Dictionary<string, double>(n*3/2);for(var i = 0 ; i < n ; i++) { string _k;  _k = _buf.ReadString(); double _v;  _v = _buf.ReadDouble();Off.Add(_k, _v); }}
        // ResetSec is read last, so it comes out right only if each map consumed exactly its own
        // pairs.
        ResetSec = _buf.ReadInt();
    }

    public static SkyDropRedPackListConfig DeserializeSkyDropRedPackListConfig(ByteBuf _buf)
    {
        return new cfg.Activity.SkyDropRedPackListConfig(_buf);
    }

    /// <summary>
    /// 红包索引
    ///<br/>Id</summary>
    public int Id { get; private set; }
    /// <summary>
    /// 红包名称
    ///<br/>Name</summary>
    public string Name { get; private set; }
    /// <summary>
    /// 红包样式 1模型2锦囊
    ///<br/>Style</summary>
    public int Style { get; private set; }
    /// <summary>
    /// 红包奖池id
    ///<br/>Pool</summary>
    public int Pool { get; private set; }
    /// <summary>
    /// key:action_id<br/>出现条件
    ///<br/>Show</summary>
    public System.Collections.Generic.Dictionary<string, double> Show { get; private set; }
    /// <summary>
    /// key:action_id<br/>点开条件
    ///<br/>On</summary>
    public System.Collections.Generic.Dictionary<string, double> On { get; private set; }
    /// <summary>
    /// key:action_id<br/>消失条件
    ///<br/>Off</summary>
    public System.Collections.Generic.Dictionary<string, double> Off { get; private set; }
    /// <summary>
    /// 重置时间（秒）
    ///<br/>ResetSec</summary>
    public int ResetSec { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// 将text翻译成对应语言
    /// translator传入key,default_text,返回翻译后的text，若找不到key，返回default_text
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Maps are rendered through StringUtil.CollectionToString, and a comma follows the last
        // field as well.
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Style:" + Style + ","
        + "Pool:" + Pool + ","
        + "Show:" + Bright.Common.StringUtil.CollectionToString(Show) + ","
        + "On:" + Bright.Common.StringUtil.CollectionToString(On) + ","
        + "Off:" + Bright.Common.StringUtil.CollectionToString(Off) + ","
        + "ResetSec:" + ResetSec + ","
        + "}";
    }
}
}
