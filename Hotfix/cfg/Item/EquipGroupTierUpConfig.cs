/*
 * Holds an int Id and a string GroupName, read in that order from a Bright ByteBuf; nothing refers
 * to another bean, so Resolve and TranslateText are empty.
 */
namespace cfg.Item {
public sealed class EquipGroupTierUpConfig :  Bright.Config.BeanBase 
{
    public EquipGroupTierUpConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        GroupName = _buf.ReadString();
    }

    public static cfg.Item.EquipGroupTierUpConfig DeserializeEquipGroupTierUpConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.EquipGroupTierUpConfig(_buf);
    }

    public int Id { get; }
    public string GroupName { get; }
   

    public const int __ID__ = 1996894409;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: Id 2 and GroupName "g" print as "{ Id:2,GroupName:g,}".
        return "{ "
        + "Id:" + Id + ","
        + "GroupName:" + GroupName + ","
        + "}";
    }
}
}
