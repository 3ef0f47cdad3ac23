/*
 * Decodes a flat row of seven fields: Id, Day, Score, Func, Record, Arg, Desc. It has no
 * collections or nested objects, so Resolve and TranslateText are empty.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class New7DayDayTaskInfoConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1419596436;
    /// <summary>
    /// Reads run strictly in declaration order. Record is read with ReadBool between the Func
    /// string and the Arg int, so its position in the stream matters.
    /// </summary>
    public New7DayDayTaskInfoConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Day = _buf.ReadInt();
        Score = _buf.ReadInt();
        Func = _buf.ReadString();
        Record = _buf.ReadBool();
        Arg = _buf.ReadInt();
        Desc = _buf.ReadString();
    }

    public static New7DayDayTaskInfoConfig DeserializeNew7DayDayTaskInfoConfig(ByteBuf _buf)
    {
        return new cfg.Active.New7DayDayTaskInfoConfig(_buf);
    }

    public int Id { get; private set; }
    public int Day { get; private set; }
    public int Score { get; private set; }
    public string Func { get; private set; }
    public bool Record { get; private set; }
    public int Arg { get; private set; }
    public string Desc { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because the row holds only scalars and strings.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints all seven fields in read order; Record appears as True or False.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Day:" + Day + ","
        + "Score:" + Score + ","
        + "Func:" + Func + ","
        + "Record:" + Record + ","
        + "Arg:" + Arg + ","
        + "Desc:" + Desc + ","
        + "}";
    }
}
}
