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
        Flg = _buf.ReadBool();
        GroomCost = Award_s.DeserializeAward_s(_buf);
    }

    public static PetResetPriceConfig DeserializePetResetPriceConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.PetResetPriceConfig(_buf);
    }

    public int Id { get; private set; }
    public bool Flg { get; private set; }
    public Award_s GroomCost { get; private set; }

    public const int __ID__ = 1741011404;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        GroomCost?.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        GroomCost?.TranslateText(translator);
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Flg:" + Flg + ","
        + "GroomCost:" + GroomCost + ","
        + "}";
    }
}
}
