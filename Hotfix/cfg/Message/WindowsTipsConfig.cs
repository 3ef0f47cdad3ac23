/*
 * Holds one WindowsTipsConfig row, an int Id followed by a string Msg in the ByteBuf;
 * TbWindowsTipsConfig builds and indexes these rows by Id.
 */
namespace cfg.Message
{
/// <summary>
/// Row of the WindowsTipsConfig table.
/// </summary>
public sealed class WindowsTipsConfig :  Bright.Config.BeanBase 
{
    public WindowsTipsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Msg = _buf.ReadString();
    }

    public static WindowsTipsConfig DeserializeWindowsTipsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Message.WindowsTipsConfig(_buf);
    }

    public int Id { get; private set; }
    public string Msg { get; private set; }

    public const int __ID__ = 2027192564;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 2 with Msg Hello gives { Id:2,Msg:Hello,}; a null Msg prints as empty.
        return "{ "
        + "Id:" + Id + ","
        + "Msg:" + Msg + ","
        + "}";
    }
}
}
