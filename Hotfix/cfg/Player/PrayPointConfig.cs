/*
 * Holds one prayer-experience row decoded from a Bright ByteBuf: Level and then PrayPoint, both
 * stored as ints.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Player
{
/// <summary>
/// 祈祷的经验
/// </summary>
public sealed class PrayPointConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1486938571;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Unlike Exp in ExpConfig, PrayPoint is read as a 32-bit int, so each row is exactly two ints
    /// in this order.
    /// </summary>
    public  PrayPointConfig(ByteBuf _buf) 
    {
        {Level = _buf.ReadInt();}
        {PrayPoint = _buf.ReadInt();}
    }

    public static PrayPointConfig DeserializePrayPointConfig(ByteBuf _buf)
    {
        return new Player.PrayPointConfig(_buf);
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; private set; }
    /// <summary>
    /// 祈祷经验
    /// </summary>
    public int PrayPoint { get; private set; }

   
    /// <summary>
    /// Empty because no field refers to another table, so a table-wide resolve passes over this row
    /// unchanged.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Level:" + Level + ","
        + "PrayPoint:" + PrayPoint + ","
        + "}";
    }
}

}
