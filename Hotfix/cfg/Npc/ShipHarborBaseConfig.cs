/*
 * Holds one ShipHarborBaseConfig row whose sole field is an int Id read from a ByteBuf;
 * TbShipHarborBaseConfig creates one per row via the static factory.
 */
namespace cfg.Npc
{
/// <summary>
/// Row of the ShipHarborBaseConfig table.
/// </summary>
public sealed class ShipHarborBaseConfig :  Bright.Config.BeanBase 
{
    public ShipHarborBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static ShipHarborBaseConfig DeserializeShipHarborBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Npc.ShipHarborBaseConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = -151384168;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Has no text fields, so the translator is never used.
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
