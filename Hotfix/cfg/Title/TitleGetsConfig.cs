/*
 * One row holding a single int Id read from the ByteBuf. DeserializeTitleGetsConfig is the factory
 * the table class calls for each row, and GetTypeId returns the __ID__ constant.
 */
namespace cfg.Title
{
/// <summary>
/// Row of the TitleGetsConfig table.
/// </summary>
public sealed class TitleGetsConfig :  Bright.Config.BeanBase 
{
    public TitleGetsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static TitleGetsConfig DeserializeTitleGetsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Title.TitleGetsConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 10473320;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Id 5 prints as "{ Id:5,}", trailing comma included.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
