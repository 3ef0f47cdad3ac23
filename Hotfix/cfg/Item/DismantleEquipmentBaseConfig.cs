/*
 * Wraps a single string, Note, read from a Bright ByteBuf; the static Deserialize method only
 * forwards to the constructor, and the empty Resolve and TranslateText leave Note unchanged.
 */
namespace cfg.Item {
public sealed class DismantleEquipmentBaseConfig :  Bright.Config.BeanBase 
{
    public DismantleEquipmentBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // This is the only read, so the bean takes exactly one string from the buffer.
        Note = _buf.ReadString();
    }

    public static cfg.Item.DismantleEquipmentBaseConfig DeserializeDismantleEquipmentBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.DismantleEquipmentBaseConfig(_buf);
    }

    /// <summary>
    /// 直接分解的提示
    /// </summary>
    public string Note { get; }
   

    public const int __ID__ = 1179327867;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Note:" + Note + ","
        + "}";
    }
}
}
