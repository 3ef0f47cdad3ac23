/*
 * Reads a table holding exactly one FamilyBattleNewBaseConfig row from a ByteBuf and forwards a
 * translator to that row.
 */
namespace cfg.Active
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbFamilyBattleNewBaseConfig
{
    private readonly FamilyBattleNewBaseConfig _data;

    public TbFamilyBattleNewBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // Zero rows or more than one throw a SerializationException before any row is read.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = FamilyBattleNewBaseConfig.DeserializeFamilyBattleNewBaseConfig(_buf);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
