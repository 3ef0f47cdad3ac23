/*
 * Deserializes a one-field row: the constructor, or the static
 * DeserializeDrawBoxWishHopePoolConfig wrapper, takes one int Id from the buffer, and the row
 * cannot change after that.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the DrawBoxWishHopePoolConfig table.
/// </summary>
public sealed class DrawBoxWishHopePoolConfig :  Bright.Config.BeanBase 
{
    public DrawBoxWishHopePoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static DrawBoxWishHopePoolConfig DeserializeDrawBoxWishHopePoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        // Each call reads the next row from the shared buffer and moves it forward, so rows must
        // be read in stored order.
        return new Active.DrawBoxWishHopePoolConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -113646767;
    public override int GetTypeId() => __ID__;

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
