/*
 * Reads one PetResetBaseConfig row from a byte buffer, forwards three of its int values, and
 * passes a text translator to it.
 */
namespace cfg.Pet
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbPetResetBaseConfig
{
    private readonly PetResetBaseConfig _data;

    public TbPetResetBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Counts of 0 or 2 throw, so _data is set whenever construction succeeds.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = PetResetBaseConfig.DeserializePetResetBaseConfig(_buf);
    }

    /// <summary>
    /// Each of these properties reads the row's value at call time.
    /// </summary>
    public int MutationItem => _data.MutationItem;
    public int ResetBasePointCost => _data.ResetBasePointCost;
    public int StoneItemId => _data.StoneItemId;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
