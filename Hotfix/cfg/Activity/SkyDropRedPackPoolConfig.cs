/*
 * Reads one red-pack pool entry from a ByteBuf in this order: Group, Sort, Wgt, a list of Award_s
 * prizes, Limit, Broadcast and BroadcastText. This bean holds nested Award_s values, so Resolve
 * and TranslateText pass their arguments on to each prize. Both can run only after the constructor
 * has filled Prize. ToString prints every field, with the prizes rendered through
 * CollectionToString.
 */
using System;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Activity
{
public sealed class SkyDropRedPackPoolConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1312152727;
    public override int GetTypeId() => __ID__;

    public SkyDropRedPackPoolConfig(ByteBuf _buf) 
    {
        Group = _buf.ReadInt();
        Sort = _buf.ReadInt();
        Wgt = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Prize = new System.Collections.Generic.List<cfg.Award_s>(n);for(var i = 0 ; i < n ; i++) { cfg.Award_s _e;  _e = cfg.Award_s.DeserializeAward_s(_buf); Prize.Add(_e);}}
        Limit = _buf.ReadInt();
        Broadcast = _buf.ReadBool();
        BroadcastText = _buf.ReadString();
    }

    public static SkyDropRedPackPoolConfig DeserializeSkyDropRedPackPoolConfig(ByteBuf _buf)
    {
        return new cfg.Activity.SkyDropRedPackPoolConfig(_buf);
    }

    /// <summary>
    /// 红包组
    ///<br/>Group</summary>
    public int Group { get; private set; }
    /// <summary>
    /// 红包排序
    ///<br/>Sort</summary>
    public int Sort { get; private set; }
    /// <summary>
    /// 权重
    ///<br/>Wgt</summary>
    public int Wgt { get; private set; }
    /// <summary>
    /// 奖励
    ///<br/>Prize</summary>
    public System.Collections.Generic.List<cfg.Award_s> Prize { get; private set; }
    /// <summary>
    /// 总上限
    ///<br/>Limit</summary>
    public int Limit { get; private set; }
    /// <summary>
    /// 是否广播
    ///<br/>Broadcast</summary>
    public bool Broadcast { get; private set; }
    /// <summary>
    /// 广播内容
    ///<br/>BroadcastText</summary>
    public string BroadcastText { get; private set; }

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // The null-conditional call skips null entries and hands the same table dictionary to
        // every prize.
        foreach(var _e in Prize) { _e?.Resolve(_tables); }
    }

    /// 将text翻译成对应语言
    /// translator传入key,default_text,返回翻译后的text，若找不到key，返回default_text
    public void TranslateText(System.Func<string, string, string> translator)
    {
        // Each non-null prize gets the same translator, which takes a key and default text and
        // returns the translated text.
        foreach(var _e in Prize) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Group:" + Group + ","
        + "Sort:" + Sort + ","
        + "Wgt:" + Wgt + ","
        + "Prize:" + Bright.Common.StringUtil.CollectionToString(Prize) + ","
        + "Limit:" + Limit + ","
        + "Broadcast:" + Broadcast + ","
        + "BroadcastText:" + BroadcastText + ","
        + "}";
    }
}
}
