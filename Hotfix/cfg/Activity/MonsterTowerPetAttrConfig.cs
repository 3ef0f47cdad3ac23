/*
 * Reads one pet attribute row from a ByteBuf: an int Id, then two string-to-double maps, AttrAdd
 * and AttrDec, in that fixed order. DeserializeMonsterTowerPetAttrConfig only forwards to the
 * constructor, and ToString prints all three fields. Resolve and TranslateText are empty because
 * no field holds a nested bean or text.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Activity
{
public sealed class MonsterTowerPetAttrConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Constant that GetTypeId returns as this bean's type id.
    /// </summary>
    public const int __ID__ = -15565340;
    public override int GetTypeId() => __ID__;

    public MonsterTowerPetAttrConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);AttrAdd = new System.Collections.Generic.Dictionary<string, double>(n*3/2);for(var i = 0 ; i < n ; i++) { string _k;  _k = _buf.ReadString(); double _v;  _v = _buf.ReadDouble();AttrAdd.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);AttrDec = new System.Collections.Generic.Dictionary<string, double>(n*3/2);for(var i = 0 ; i < n ; i++) { string _k;  _k = _buf.ReadString(); double _v;  _v = _buf.ReadDouble();AttrDec.Add(_k, _v); }}
    }

    public static MonsterTowerPetAttrConfig DeserializeMonsterTowerPetAttrConfig(ByteBuf _buf)
    {
        return new cfg.Activity.MonsterTowerPetAttrConfig(_buf);
    }

    /// <summary>
    /// 组队次数
    ///<br/>Id</summary>
    public int Id { get; private set; }
    /// <summary>
    /// key:属性<br/>属性增加
    ///<br/>AttrAdd</summary>
    public System.Collections.Generic.Dictionary<string, double> AttrAdd { get; private set; }
    /// <summary>
    /// key:属性<br/>属性减少
    ///<br/>AttrDec</summary>
    public System.Collections.Generic.Dictionary<string, double> AttrDec { get; private set; }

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
        return "{ "
        + "Id:" + Id + ","
        + "AttrAdd:" + Bright.Common.StringUtil.CollectionToString(AttrAdd) + ","
        + "AttrDec:" + Bright.Common.StringUtil.CollectionToString(AttrDec) + ","
        + "}";
    }
}
}
