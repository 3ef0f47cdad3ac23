namespace cfg.Pet
{
/// <summary>
/// Row of the PetResetPriceConfig table.
/// </summary>
public sealed class PetResetPriceConfig :  Bright.Config.BeanBase 
{
    public PetResetPriceConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static PetResetPriceConfig DeserializePetResetPriceConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetResetPriceConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 1741011404;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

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
