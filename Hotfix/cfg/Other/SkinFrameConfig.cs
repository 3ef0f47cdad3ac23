/*
 * Holds one record decoded from a ByteBuf: two ints, two strings, two string-to-double maps and
 * two more ints, read in that order and exposed through private-set properties. It has no nested
 * beans, so Resolve and TranslateText do nothing.
 */
namespace cfg.Other
{

using System;
using Bright.Serialization;
using System.Collections.Generic;



public sealed class SkinFrameConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// Each map's count is capped by _buf.Size before looping. A key that appears twice in Attr or
    /// EquipAttr makes Dictionary.Add throw.
    /// </summary>
    public SkinFrameConfig(ByteBuf _buf) 
    {
        Index = _buf.ReadInt();
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        Source = _buf.ReadString();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);Attr = new System.Collections.Generic.Dictionary<string, double>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString();  double _v0;  _v0 = _buf.ReadDouble();Attr.Add(_k0, _v0);}}
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);EquipAttr = new System.Collections.Generic.Dictionary<string, double>(n0*3/2);for(var i0 = 0 ; i0 < n0 ; i0++) { string _k0;  _k0 = _buf.ReadString();  double _v0;  _v0 = _buf.ReadDouble();EquipAttr.Add(_k0, _v0);}}
        // Lifetime and Frame sit after both maps in the stream, so moving these reads shifts every
        // value that follows.
        Lifetime = _buf.ReadInt();
        Frame = _buf.ReadInt();
    }

    public static SkinFrameConfig DeserializeSkinFrameConfig(ByteBuf _buf)
    {
        return new cfg.Other.SkinFrameConfig(_buf);
    }

    public int Index { get; private set; }
    public int Id { get; private set; }
    public string Name { get; private set; }
    public string Source { get; private set; }
    public System.Collections.Generic.Dictionary<string, double> Attr { get; private set; }
    public System.Collections.Generic.Dictionary<string, double> EquipAttr { get; private set; }
    public int Lifetime { get; private set; }
    public int Frame { get; private set; }

    public const int __ID__ = 1385708084;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// TbSkinFrameConfig still calls this on each row, so it must stay callable even while empty.
    /// </summary>
    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The output ends with a comma before the closing brace.
        return "{ "
        + "Index:" + Index + ","
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Source:" + Source + ","
        + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
        + "EquipAttr:" + Bright.Common.StringUtil.CollectionToString(EquipAttr) + ","
        + "Lifetime:" + Lifetime + ","
        + "Frame:" + Frame + ","
        + "}";
    }
}
}
