/*
 * Holds one row that carries only an int Id from the buffer. The row is fixed after construction
 * and prints as "{ Id:n,}".
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PetRecycleExchangeRecyConfig table.
/// </summary>
public sealed class PetRecycleExchangeRecyConfig :  Bright.Config.BeanBase 
{
    public PetRecycleExchangeRecyConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    /// <summary>
    /// Static factory that wraps the constructor, reading one int from the buffer's current
    /// position.
    /// </summary>
    public static PetRecycleExchangeRecyConfig DeserializePetRecycleExchangeRecyConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetRecycleExchangeRecyConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 445459322;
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
