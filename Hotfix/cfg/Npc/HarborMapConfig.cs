/*
 * Holds one HarborMapConfig row whose only field is an int Id, read from a ByteBuf;
 * TbHarborMapConfig builds these through the static factory in buffer order.
 */
namespace cfg.Npc
{
/// <summary>
/// Row of the HarborMapConfig table.
/// </summary>
public sealed class HarborMapConfig :  Bright.Config.BeanBase 
{
    public HarborMapConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static HarborMapConfig DeserializeHarborMapConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Npc.HarborMapConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1002320883;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 9 gives { Id:9,}, with a trailing comma.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
