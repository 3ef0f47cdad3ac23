/*
 * Holds one honor-medal row decoded from a Bright ByteBuf: an id, a name, a list of Award_s cost
 * entries, and then seven attribute slots. Each slot is a string Attrib, an int Value and an int
 * Side. Cost is the only nested data, so Resolve and TranslateText forward only to its elements,
 * and the seven slots remain plain values. The constructor reads the fields in one fixed sequence,
 * and any change to that sequence has to match the data layout exactly.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Player
{
/// <summary>
/// 荣誉勋章
/// </summary>
public sealed class SoldierOfHonorConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = -693725056;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Each attribute slot is read as string, int, int before the next slot begins. The row
    /// therefore stores Attrib1, Value1, Side1, Attrib2 and so on interleaved, not all the names
    /// first.
    /// </summary>
    public  SoldierOfHonorConfig(ByteBuf _buf) 
    {
        {Id = _buf.ReadInt();}
        {Name = _buf.ReadString();}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.List<cfg.Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { cfg.Award_s _e0;_e0 = cfg.Award_s.DeserializeAward_s(_buf); Cost.Add(_e0);}}
        {Attrib1 = _buf.ReadString();}
        {Value1 = _buf.ReadInt();}
        {Side1 = _buf.ReadInt();}
        {Attrib2 = _buf.ReadString();}
        {Value2 = _buf.ReadInt();}
        {Side2 = _buf.ReadInt();}
        {Attrib3 = _buf.ReadString();}
        {Value3 = _buf.ReadInt();}
        {Side3 = _buf.ReadInt();}
        {Attrib4 = _buf.ReadString();}
        {Value4 = _buf.ReadInt();}
        {Side4 = _buf.ReadInt();}
        {Attrib5 = _buf.ReadString();}
        {Value5 = _buf.ReadInt();}
        {Side5 = _buf.ReadInt();}
        {Attrib6 = _buf.ReadString();}
        {Value6 = _buf.ReadInt();}
        {Side6 = _buf.ReadInt();}
        {Attrib7 = _buf.ReadString();}
        {Value7 = _buf.ReadInt();}
        {Side7 = _buf.ReadInt();}
    }

    /// <summary>
    /// Forwards to the constructor, consuming one full medal row from the buffer.
    /// </summary>
    public static SoldierOfHonorConfig DeserializeSoldierOfHonorConfig(ByteBuf _buf)
    {
        return new Player.SoldierOfHonorConfig(_buf);
    }

    /// <summary>
    /// 勋章ID
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// 花费物品
    /// </summary>
    public System.Collections.Generic.List<cfg.Award_s> Cost { get; private set; }
    /// <summary>
    /// 属性1
    /// </summary>
    public string Attrib1 { get; private set; }
    public int Value1 { get; private set; }
    /// <summary>
    /// 1 所有 2 中立 3-6 种族  7 守护神
    /// </summary>
    public int Side1 { get; private set; }
    /// <summary>
    /// 属性2
    /// </summary>
    public string Attrib2 { get; private set; }
    public int Value2 { get; private set; }
    /// <summary>
    /// 1 所有 2 中立 3-6 种族  7 守护神
    /// </summary>
    public int Side2 { get; private set; }
    /// <summary>
    /// 属性3
    /// </summary>
    public string Attrib3 { get; private set; }
    public int Value3 { get; private set; }
    /// <summary>
    /// 1 所有 2 中立 3-6 种族  7 守护神
    /// </summary>
    public int Side3 { get; private set; }
    /// <summary>
    /// 属性4
    /// </summary>
    public string Attrib4 { get; private set; }
    public int Value4 { get; private set; }
    /// <summary>
    /// 1 所有 2 中立 3-6 种族  7 守护神
    /// </summary>
    public int Side4 { get; private set; }
    /// <summary>
    /// 属性5
    /// </summary>
    public string Attrib5 { get; private set; }
    public int Value5 { get; private set; }
    /// <summary>
    /// 1 所有 2 中立 3-6 种族  7 守护神
    /// </summary>
    public int Side5 { get; private set; }
    /// <summary>
    /// 属性6
    /// </summary>
    public string Attrib6 { get; private set; }
    public int Value6 { get; private set; }
    /// <summary>
    /// 1 所有 2 中立 3-6 种族  7 守护神
    /// </summary>
    public int Side6 { get; private set; }
    /// <summary>
    /// 属性7
    /// </summary>
    public string Attrib7 { get; private set; }
    public int Value7 { get; private set; }
    /// <summary>
    /// 1 所有 2 中立 3-6 种族  7 守护神
    /// </summary>
    public int Side7 { get; private set; }

   
    public void Resolve(Dictionary<string, object> _tables)
    {
        // The constructor assigns Cost unconditionally, so this loop has a list to walk. The
        // null-conditional call skips any null element instead of throwing.
        foreach(var _e in Cost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(Func<string, string, string> translator)
    {
        // Passes the translator to each cost entry only. Name and the Attrib strings on this row
        // are not handed to it.
        foreach(var _e in Cost) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        // Cost is printed through StringUtil.CollectionToString, while the scalar fields are
        // concatenated directly. Every field, including Side7, is followed by a comma before the
        // closing brace.
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "Attrib1:" + Attrib1 + ","
        + "Value1:" + Value1 + ","
        + "Side1:" + Side1 + ","
        + "Attrib2:" + Attrib2 + ","
        + "Value2:" + Value2 + ","
        + "Side2:" + Side2 + ","
        + "Attrib3:" + Attrib3 + ","
        + "Value3:" + Value3 + ","
        + "Side3:" + Side3 + ","
        + "Attrib4:" + Attrib4 + ","
        + "Value4:" + Value4 + ","
        + "Side4:" + Side4 + ","
        + "Attrib5:" + Attrib5 + ","
        + "Value5:" + Value5 + ","
        + "Side5:" + Side5 + ","
        + "Attrib6:" + Attrib6 + ","
        + "Value6:" + Value6 + ","
        + "Side6:" + Side6 + ","
        + "Attrib7:" + Attrib7 + ","
        + "Value7:" + Value7 + ","
        + "Side7:" + Side7 + ","
        + "}";
    }
}

}
