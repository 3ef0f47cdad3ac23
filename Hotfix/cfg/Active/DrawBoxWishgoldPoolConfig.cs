/*
 * Deserializes one row holding just an int Id and makes it read-only after construction; GetTypeId
 * returns the class's fixed constant.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the DrawBoxWishgoldPoolConfig table.
/// </summary>
public sealed class DrawBoxWishgoldPoolConfig :  Bright.Config.BeanBase 
{
    public DrawBoxWishgoldPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The single int read here is the whole row, so the next read on the buffer starts the
        // following row.
        Id = _buf.ReadInt();
    }

    public static DrawBoxWishgoldPoolConfig DeserializeDrawBoxWishgoldPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.DrawBoxWishgoldPoolConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -1437249342;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has no effect, since the row carries no text.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
