/*
 * Reads a row made of one int Id, either through the constructor or through the static Deserialize
 * wrapper, and reports its type through the __ID__ constant.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the DrawBoxWishTinyPoolConfig table.
/// </summary>
public sealed class DrawBoxWishTinyPoolConfig :  Bright.Config.BeanBase 
{
    public DrawBoxWishTinyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static DrawBoxWishTinyPoolConfig DeserializeDrawBoxWishTinyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Only wraps the constructor; the buffer advances past this row's one int.
        return new Active.DrawBoxWishTinyPoolConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1415510307;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Produces "{ Id:12,}" for Id 12.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
