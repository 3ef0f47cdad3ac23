/*
 * Reads exactly one PetAdvAttrBaseConfig row from a byte buffer and forwards a text translator to
 * it.
 */
namespace cfg.Pet
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbPetAdvAttrBaseConfig
{
    private readonly PetAdvAttrBaseConfig _data;

    public TbPetAdvAttrBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A count of 0 or 2 throws before any row is read, so a built table always holds its row.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = PetAdvAttrBaseConfig.DeserializePetAdvAttrBaseConfig(_buf);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
