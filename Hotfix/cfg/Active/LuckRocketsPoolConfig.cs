/*
 * Decodes a pool row: Id, Type, one Award_s Prize, an Odds int, a BroadFlg bool and a BroadMsg
 * string. Resolve and TranslateText forward only to Prize.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class LuckRocketsPoolConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -26380444;
    /// <summary>
    /// Prize is decoded from the buffer between the Type string and the Odds int. BroadFlg is read
    /// with ReadBool, in the same stream order as the other fields.
    /// </summary>
    public LuckRocketsPoolConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Type = _buf.ReadString();
        Prize = Award_s.DeserializeAward_s(_buf);
        Odds = _buf.ReadInt();
        BroadFlg = _buf.ReadBool();
        BroadMsg = _buf.ReadString();
    }

    public static LuckRocketsPoolConfig DeserializeLuckRocketsPoolConfig(ByteBuf _buf)
    {
        return new cfg.Active.LuckRocketsPoolConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 类型
    /// </summary>
    public string Type { get; private set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public Award_s Prize { get; private set; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Odds { get; private set; }
    /// <summary>
    /// 播报标识
    /// </summary>
    public bool BroadFlg { get; private set; }
    /// <summary>
    /// 播报消息
    /// </summary>
    public string BroadMsg { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Skips the call when Prize is null; no other field needs resolving.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        Prize?.Resolve(_tables);
    }

    /// <summary>
    /// BroadMsg is not passed to the translator here; only Prize is.
    /// </summary>
    public  void TranslateText(System.Func<string, string, string> translator)
    {
        Prize?.TranslateText(translator);
    }

    /// <summary>
    /// Prize prints through its own ToString, and BroadFlg prints as True or False.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "Prize:" + Prize + ","
        + "Odds:" + Odds + ","
        + "BroadFlg:" + BroadFlg + ","
        + "BroadMsg:" + BroadMsg + ","
        + "}";
    }
}
}
