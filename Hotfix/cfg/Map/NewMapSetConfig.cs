/*
 * Holds one row of the NewMapSetConfig table, whose only field is an int Id read from a ByteBuf;
 * TbNewMapSetConfig creates rows through the static factory in buffer order.
 */
namespace cfg.Map
{
/// <summary>
/// Row of the NewMapSetConfig table.
/// </summary>
public sealed class NewMapSetConfig :  Bright.Config.BeanBase 
{
    public NewMapSetConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static NewMapSetConfig DeserializeNewMapSetConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Map.NewMapSetConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 327842072;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has no text fields, so the translator is never called.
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
