/*
 * Decodes a row of Index, Name, DestroyType and a DestroyIdList of ints. No nested objects exist,
 * so Resolve and TranslateText are no-ops.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class MonthCardAutoDestroyConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1349739141;
    /// <summary>
    /// The row starts with Index rather than an Id field. DestroyIdList comes last, with its count
    /// capped at the buffer's Size before the ints are read.
    /// </summary>
    public MonthCardAutoDestroyConfig(ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        Name = _buf.ReadString();
        DestroyType = _buf.ReadInt();
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);DestroyIdList = new System.Collections.Generic.List<int>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { int _e3;  _e3 = _buf.ReadInt(); DestroyIdList.Add(_e3);}}
    }

    public static MonthCardAutoDestroyConfig DeserializeMonthCardAutoDestroyConfig(ByteBuf _buf)
    {
        return new cfg.Active.MonthCardAutoDestroyConfig(_buf);
    }

    public int Index { get; private set; }
    public string Name { get; private set; }
    public int DestroyType { get; private set; }
    public System.Collections.Generic.List<int> DestroyIdList { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Nothing to resolve, since DestroyIdList holds plain ints.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// DestroyIdList prints through CollectionToString, with a trailing comma after every field.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Index:" + Index + ","
        + "Name:" + Name + ","
        + "DestroyType:" + DestroyType + ","
        + "DestroyIdList:" + Bright.Common.StringUtil.CollectionToString(DestroyIdList) + ","
        + "}";
    }
}
}
