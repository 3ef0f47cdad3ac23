/*
 * Holds one name-suffix row decoded from a Bright ByteBuf: an int ID followed by a string Name.
 * TbNameEndConfig keys these rows by ID.
 */
using System;
using System.Collections.Generic;
using Bright.Serialization;

namespace cfg.Player
{
/// <summary>
/// 名字-后缀
/// </summary>
public sealed class NameEndConfig : Bright.Config.BeanBase 
{
    public const int __ID__ = 1920800101;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// ID is read before Name to match the row layout. Reversing the reads would misread the int as
    /// the start of a string.
    /// </summary>
    public  NameEndConfig(ByteBuf _buf) 
    {
        {ID = _buf.ReadInt();}
        {Name = _buf.ReadString();}
    }

    public static NameEndConfig DeserializeNameEndConfig(ByteBuf _buf)
    {
        return new Player.NameEndConfig(_buf);
    }

    public int ID { get; private set; }
    /// <summary>
    /// 名字
    /// </summary>
    public string Name { get; private set; }

   
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty, so Name is kept exactly as read and the translator is never called.
    /// </summary>
    public void TranslateText(Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "Name:" + Name + ","
        + "}";
    }
}

}
