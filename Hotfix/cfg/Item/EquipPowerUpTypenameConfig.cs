/*
 * Reads an int Id, a string Type and a size-prefixed list of int item ids from a Bright ByteBuf.
 * The list holds plain ints, so Resolve and TranslateText have nothing to visit and stay empty.
 */
namespace cfg.Item {
public sealed class EquipPowerUpTypenameConfig :  Bright.Config.BeanBase 
{
    public EquipPowerUpTypenameConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // The ItemId list block after Type caps its size at the buffer's Size. With a count of 10
        // and a Size of 4, Math.Min gives 4, so only 4 slots are allocated and only 4 ints are
        // read.
        Type = _buf.ReadString();
        { int n11 = System.Math.Min(_buf.ReadSize(), _buf.Size);ItemId = new System.Collections.Generic.List<int>(n11);for(var i11 = 0 ; i11 < n11 ; i11++) { int _e11;  _e11 = _buf.ReadInt(); ItemId.Add(_e11);}}
    }

    public static cfg.Item.EquipPowerUpTypenameConfig DeserializeEquipPowerUpTypenameConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.EquipPowerUpTypenameConfig(_buf);
    }

    public int Id { get; }
    /// <summary>
    /// 强化大类名称
    /// </summary>
    public string Type { get; }
    /// <summary>
    /// 装备组
    /// </summary>
    public System.Collections.Generic.List<int> ItemId { get; }
   

    public const int __ID__ = 158622834;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The list prints through CollectionToString after Type, followed by the same trailing
        // comma as the other fields.
        return "{ "
        + "Id:" + Id + ","
        + "Type:" + Type + ","
        + "ItemId:" + Bright.Common.StringUtil.CollectionToString(ItemId) + ","
        + "}";
    }
}
}
