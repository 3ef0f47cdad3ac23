/*
 * Reads one row of a Boos NPC table from a ByteBuf: an id, a name, a resource index and a list of
 * ints. TbCSLandBoosNpcConfig creates each row through DeserializeCSLandBoosNpcConfig and indexes
 * it by Id. Resolve and TranslateText do nothing for this row.
 */
namespace cfg.Boos
{

using System;

using Bright.Common;



[Serializable()]
public sealed class CSLandBoosNpcConfig : Bright.Config.BeanBase 
{
    /// <summary>
    /// The read order Id, Name, Npcidx, LvFights must match the written data. The LvFights count is
    /// capped at _buf.Size, and a count of zero gives an empty list.
    /// </summary>
    public CSLandBoosNpcConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        Npcidx = _buf.ReadInt();
        {int __n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); LvFights = new System.Collections.Generic.List<int>(__n0); for(var __index0 = 0; __index0 < __n0; ++__index0) { int __e0;  __e0 = _buf.ReadInt();  LvFights.Add(__e0); }}
    }

    public static CSLandBoosNpcConfig DeserializeCSLandBoosNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Boos.CSLandBoosNpcConfig(_buf);
    }

    /// <summary>
    /// npcid
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// boos名称
    /// </summary>
    public string Name { get; private set; }
    /// <summary>
    /// boos资源id
    /// </summary>
    public int Npcidx { get; private set; }
    /// <summary>
    /// boos阵容
    /// </summary>
    public System.Collections.Generic.List<int> LvFights { get; private set; }
   
    public const int __ID__ = 1026608250;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Uses the same "{ Field:value,...,}" layout as the fighter row, trailing comma included.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "Npcidx:" + Npcidx + ","
        + "LvFights:" + Bright.Common.StringUtil.CollectionToString(LvFights) + ","
        + "}";
    }
}

}
