/*
 * Holds one MsgConfig row: an int Id and a string Msg read in that order from a ByteBuf, built by
 * TbMsgConfig through the static factory.
 */
namespace cfg.Message
{
/// <summary>
/// Row of the MsgConfig table.
/// </summary>
public sealed class MsgConfig :  Bright.Config.BeanBase 
{
    public MsgConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Msg = _buf.ReadString();
    }

    public static MsgConfig DeserializeMsgConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Message.MsgConfig(_buf);
    }

    public int Id { get; private set; }
    public string Msg { get; private set; }

    public const int __ID__ = 1145916831;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Msg is not passed to the translator; the body is empty.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
