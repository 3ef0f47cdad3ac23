/*
 * Reads a two-field row from a Bright ByteBuf, an int Id and then a string BlockStr, into
 * read-only properties; no field refers to another bean, so Resolve and TranslateText are empty.
 */
namespace cfg.Item {
public sealed class BlockDropItemConfig :  Bright.Config.BeanBase 
{
    public BlockDropItemConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        BlockStr = _buf.ReadString();
    }

    public static cfg.Item.BlockDropItemConfig DeserializeBlockDropItemConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.BlockDropItemConfig(_buf);
    }

    /// <summary>
    /// 积累次数
    /// </summary>
    public int Id { get; }
    public string BlockStr { get; }
   

    public const int __ID__ = -1024575722;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: Id 3 and BlockStr "a" print as "{ Id:3,BlockStr:a,}".
        return "{ "
        + "Id:" + Id + ","
        + "BlockStr:" + BlockStr + ","
        + "}";
    }
}
}
