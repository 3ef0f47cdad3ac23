/*
 * Holds one LuaNpcConfig row read from a ByteBuf as Id, Name, X, Y, Image and Floor;
 * TbLuaNpcConfig keys these rows by Id for lookup.
 */
namespace cfg.Npc
{
/// <summary>
/// Row of the LuaNpcConfig table.
/// </summary>
public sealed class LuaNpcConfig :  Bright.Config.BeanBase 
{
    public LuaNpcConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Only Name is a string; the other five fields are ints, and the reads must stay in this
        // order to match the buffer.
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        Image = _buf.ReadInt();
        Floor = _buf.ReadInt();
    }

    public static LuaNpcConfig DeserializeLuaNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Npc.LuaNpcConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
    public int Image { get; private set; }
    public int Floor { get; private set; }

    public const int __ID__ = -951224451;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Name is not passed to the translator.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "Image:" + Image + ","
        + "Floor:" + Floor + ","
        + "}";
    }
}
}
