/*
 * Holds one name-prefix row decoded from a Bright ByteBuf as an int ID followed by a string Name.
 * Resolve and TranslateText leave the row unchanged.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Player
{
/// <summary>
/// 名字前部份
/// </summary>
public sealed class NamePreConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -1512519379;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads in layout order: ID first, then Name. Every later row in the same buffer depends on
    /// this row consuming exactly these two fields.
    /// </summary>
    public  NamePreConfig(ByteBuf _buf) 
    {
        {ID = _buf.ReadInt();}
        {Name = _buf.ReadString();}
    }

    public static NamePreConfig DeserializeNamePreConfig(ByteBuf _buf)
    {
        return new Player.NamePreConfig(_buf);
    }

    public int ID { get; private set; }
    /// <summary>
    /// 名字
    /// </summary>
    public string Name { get; private set; }

   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// A null Name concatenates as empty text, giving for example "{ ID:3,Name:,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
