/*
 * Holds one level-to-experience row decoded from a Bright ByteBuf. TbExpConfig keys these rows by
 * Level.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Player
{
/// <summary>
/// 等级经验信息
/// </summary>
public sealed class ExpConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 949689586;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads an int Level and then a long Exp, so each row is one int followed by one long. Reading
    /// Exp with ReadInt would misalign every field read after it.
    /// </summary>
    public  ExpConfig(ByteBuf _buf) 
    {
        {Level = _buf.ReadInt();}
        {Exp = _buf.ReadLong();}
    }

    public static ExpConfig DeserializeExpConfig(ByteBuf _buf)
    {
        return new Player.ExpConfig(_buf);
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 经验
    /// </summary>
    public long Exp { get; private set; }

   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Exp prints as a long, so values above the int range show in full, for example "{
    /// Level:90,Exp:3000000000,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Level:" + Level + ","
        + "Exp:" + Exp + ","
        + "}";
    }
}

}
