/*
 * Holds one row of two ints, Id then PetId, read from the buffer in that order. The row is fixed
 * after construction.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PetRideConfig table.
/// </summary>
public sealed class PetRideConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Id must be read before PetId; both are ints, so swapping them would go unnoticed.
    /// </summary>
    public PetRideConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        PetId = _buf.ReadInt();
    }

    public static PetRideConfig DeserializePetRideConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetRideConfig(_buf);
    }

    public int Id { get; private set; }
    public int PetId { get; private set; }

    public const int __ID__ = -1049104976;
    public override int GetTypeId() => __ID__;

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Example: Id 2 and PetId 40 print "{ Id:2,PetId:40,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "PetId:" + PetId + ","
        + "}";
    }
}
}
