/*
 * Holds one row with a single int Id, read from the ByteBuf in place; GetTypeId always returns the
 * __ID__ constant.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the DrawBoxWishKeyPoolConfig table.
/// </summary>
public sealed class DrawBoxWishKeyPoolConfig :  Bright.Config.BeanBase 
{
    public DrawBoxWishKeyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static DrawBoxWishKeyPoolConfig DeserializeDrawBoxWishKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishKeyPoolConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 746525043;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Does nothing, because the row has no string field for the translator to rewrite.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Formats the row as "{ Id:3,}" when Id is 3.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
