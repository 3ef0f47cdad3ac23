/*
 * Decodes a row of Id, Min, Max and an int-to-int Adds dictionary. There are no nested objects, so
 * Resolve and TranslateText do nothing.
 */
namespace cfg.Active
{
using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class LegacyOfTheLostRandConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1526252460;
    /// <summary>
    /// Adds is read as a capped count, then key and value pairs in turn. Dictionary.Add throws on a
    /// repeated key, and capacity starts at n*3/2 (4 entries gives 6).
    /// </summary>
    public LegacyOfTheLostRandConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Min = _buf.ReadInt();
        Max = _buf.ReadInt();
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);Adds = new System.Collections.Generic.Dictionary<int, int>(n3 * 3 / 2);for(int i3 = 0 ; i3 < n3 ; i3++) { int _k3;  _k3 = _buf.ReadInt(); int _v3;  _v3 = _buf.ReadInt(); Adds.Add(_k3, _v3);}}
    }

    public static LegacyOfTheLostRandConfig DeserializeLegacyOfTheLostRandConfig(ByteBuf _buf)
    {
        return new cfg.Active.LegacyOfTheLostRandConfig(_buf);
    }

    /// <summary>
    /// id
    /// </summary>
    public int Id { get; private set; }
    public int Min { get; private set; }
    public int Max { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> Adds { get; private set; }

    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Left empty because no field holds an Award_s or another resolvable object.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Adds prints through CollectionToString; Min and Max print as plain ints.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Min:" + Min + ","
        + "Max:" + Max + ","
        + "Adds:" + Bright.Common.StringUtil.CollectionToString(Adds) + ","
        + "}";
    }
}
}
