/*
 * Reads one rune type group row: a Groupid followed by a size-prefixed list of int type ids.
 * TbRuneTypeGroup in TbItem.cs builds these rows and keys them by Groupid. Resolve and
 * TranslateText do nothing for this row.
 */
namespace cfg.Item
{

using System;

using Bright.Common;



[Serializable()]
public sealed class RuneTypeGroup : Bright.Config.BeanBase 
{
    public RuneTypeGroup(Bright.Serialization.ByteBuf _buf) 
    {
        Groupid = _buf.ReadInt();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); TypeIds = new System.Collections.Generic.List<int>(__n0); for(var __index0 = 0; __index0 < __n0; ++__index0) { int __e0;  __e0 = _buf.ReadInt();  TypeIds.Add(__e0); }}
    }

    public static RuneTypeGroup DeserializeRuneTypeGroup(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.RuneTypeGroup(_buf);
    }

    /// <summary>
    /// 符文类型组
    /// </summary>
    public int Groupid { get; private set; }
    public System.Collections.Generic.List<int> TypeIds { get; private set; }
   
    public const int __ID__ = 1272986032;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Groupid:" + Groupid + ","
        + "TypeIds:" + Bright.Common.StringUtil.CollectionToString(TypeIds) + ","
        + "}";
    }
}

}
