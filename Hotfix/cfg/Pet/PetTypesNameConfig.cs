/*
 * Holds one row pairing an int Id with a string Name read right after it from the buffer.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the PetTypesNameConfig table.
/// </summary>
public sealed class PetTypesNameConfig :  Bright.Config.BeanBase 
{
    public PetTypesNameConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Name = _buf.ReadString();
    }

    public static PetTypesNameConfig DeserializePetTypesNameConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetTypesNameConfig(_buf);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }

    public const int __ID__ = 1078553765;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Name is not passed to the translator; this method leaves the row unchanged.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: Id 3 with Name "a" prints "{ Id:3,Name:a,}", while a null Name leaves nothing
        // after its colon.
        return "{ "
        + "Id:" + Id + ","
        + "Name:" + Name + ","
        + "}";
    }
}
}
