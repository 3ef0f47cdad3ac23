/*
 * Reads exactly one PetRecycleExchangeBaseConfig row from a byte buffer, forwards its NpcPos list,
 * and passes a text translator to it.
 */
namespace cfg.Pet
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbPetRecycleExchangeBaseConfig
{
    private readonly PetRecycleExchangeBaseConfig _data;

    public TbPetRecycleExchangeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A count other than 1 throws before the row is read.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = PetRecycleExchangeBaseConfig.DeserializePetRecycleExchangeBaseConfig(_buf);
    }

    /// <summary>
    /// Reads through to the row on each access.
    /// </summary>
    public System.Collections.Generic.List<int> NpcPos => _data.NpcPos;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
