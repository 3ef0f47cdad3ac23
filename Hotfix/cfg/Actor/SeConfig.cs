/*
 * Holds one sound row of an int Id, a string Name and a bool LoopFlag, read in that order from a
 * ByteBuf. The row has no nested beans, so Resolve and TranslateText are empty.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Actor
{
public sealed class SeConfig :  Bright.Config.BeanBase 
{
    public SeConfig(ByteBuf _buf) 
    {
        // TbSeConfig uses Id as the dictionary key, so Id must be unique within that table.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        LoopFlag = _buf.ReadBool();
    }

    public static SeConfig DeserializeSeConfig(ByteBuf _buf)
    {
        return new cfg.Actor.SeConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public bool LoopFlag { get; private set; }

    public const int __ID__ = 337630285;
    public override int GetTypeId() => __ID__;

    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints all three fields as Name:value pairs for debugging.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "LoopFlag:" + LoopFlag + ","
        + "}";
    }
}
}
