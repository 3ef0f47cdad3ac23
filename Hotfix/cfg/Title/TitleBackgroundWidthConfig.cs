/*
 * A table row holding only an Id, which the constructor reads as one int from the ByteBuf. The
 * static deserializer wraps that constructor, and GetTypeId reports the fixed __ID__ constant.
 */
namespace cfg.Title
{
/// <summary>
/// Row of the TitleBackgroundWidthConfig table.
/// </summary>
public sealed class TitleBackgroundWidthConfig :  Bright.Config.BeanBase 
{
    public TitleBackgroundWidthConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TitleBackgroundWidthConfig DeserializeTitleBackgroundWidthConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Title.TitleBackgroundWidthConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -114300144;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The row has only an int field, so the translator is never called.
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
