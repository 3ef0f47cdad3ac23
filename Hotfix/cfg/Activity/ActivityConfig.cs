/*
 * Holds one activity row whose nineteen values are read one after another from a ByteBuf in the
 * order the constructor lists them. Because each read starts where the previous one stopped,
 * moving, adding or removing a read shifts every later field. The row has no nested beans, so
 * Resolve and TranslateText do nothing. ToString prints every field for debugging.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Activity
{
/// <summary>
///ActivityConfig
/// </summary>
public sealed class ActivityConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// No value is checked or defaulted here. Whatever the buffer holds, including zero ints or
    /// empty strings, becomes the property value as it is.
    /// </summary>
    public ActivityConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Seqno = _buf.ReadInt();
        Blist = _buf.ReadBool();
        Name = _buf.ReadString();
        Version = _buf.ReadInt();
        Start = _buf.ReadInt();
        Funcend = _buf.ReadInt();
        Showend = _buf.ReadInt();
        IsActivePush = _buf.ReadBool();
        File = _buf.ReadString();
        AfterClose = _buf.ReadBool();
        ChOpen = _buf.ReadString();
        PersonOpen = _buf.ReadString();
        PersonDayTrigger = _buf.ReadString();
        GlobalOpen = _buf.ReadString();
        GlobalLoad = _buf.ReadString();
        GlobalClose = _buf.ReadString();
        Msg = _buf.ReadString();
        Arg = _buf.ReadString();
    }

    /// <summary>
    /// The static factory only forwards to the constructor, so each call moves the buffer forward
    /// by exactly one row.
    /// </summary>
    public static ActivityConfig DeserializeActivityConfig(ByteBuf _buf)
    {
        return new cfg.Activity.ActivityConfig(_buf);
    }

    public int Id { get; private set; }
    public int Seqno { get; private set; }
    public bool Blist { get; private set; }
    public string Name { get; private set; }
    public int Version { get; private set; }
    public int Start { get; private set; }
    public int Funcend { get; private set; }
    public int Showend { get; private set; }
    public bool IsActivePush { get; private set; }
    public string File { get; private set; }
    public bool AfterClose { get; private set; }
    public string ChOpen { get; private set; }
    public string PersonOpen { get; private set; }
    public string PersonDayTrigger { get; private set; }
    public string GlobalOpen { get; private set; }
    public string GlobalLoad { get; private set; }
    public string GlobalClose { get; private set; }
    public string Msg { get; private set; }
    public string Arg { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant, which tells this bean type apart from the other BeanBase
    /// types.
    /// </summary>
    public const int __ID__ = 1768424432;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// This is a no-op because no field refers to another table.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints every field as Name:value, with a comma after each one, including the last. A null
    /// string adds nothing to the concatenation.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Seqno:" + Seqno + ","
        + "Blist:" + Blist + ","
        + "Name:" + Name + ","
        + "Version:" + Version + ","
        + "Start:" + Start + ","
        + "Funcend:" + Funcend + ","
        + "Showend:" + Showend + ","
        + "IsActivePush:" + IsActivePush + ","
        + "File:" + File + ","
        + "AfterClose:" + AfterClose + ","
        + "ChOpen:" + ChOpen + ","
        + "PersonOpen:" + PersonOpen + ","
        + "PersonDayTrigger:" + PersonDayTrigger + ","
        + "GlobalOpen:" + GlobalOpen + ","
        + "GlobalLoad:" + GlobalLoad + ","
        + "GlobalClose:" + GlobalClose + ","
        + "Msg:" + Msg + ","
        + "Arg:" + Arg + ","
        + "}";
    }
}
}
