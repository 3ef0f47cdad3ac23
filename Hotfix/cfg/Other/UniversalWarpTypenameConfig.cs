/*
 * Reads an int Type and then a string TypeNmae from a Bright ByteBuf. The static Deserialize
 * method forwards to the constructor, and Resolve and TranslateText are empty.
 */
namespace cfg.Other {
public sealed class UniversalWarpTypenameConfig :  Bright.Config.BeanBase 
{
    public UniversalWarpTypenameConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Type = _buf.ReadInt();
        TypeNmae = _buf.ReadString();
    }

    public static cfg.Other.UniversalWarpTypenameConfig DeserializeUniversalWarpTypenameConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Other.UniversalWarpTypenameConfig(_buf);
    }

    /// <summary>
    /// 类型
    /// </summary>
    public int Type { get; }
    /// <summary>
    /// 名称
    /// </summary>
    public string TypeNmae { get; }
   

    public const int __ID__ = 1484919964;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: Type 1 and TypeNmae "x" print as "{ Type:1,TypeNmae:x,}".
        return "{ "
        + "Type:" + Type + ","
        + "TypeNmae:" + TypeNmae + ","
        + "}";
    }
}
}
