/*
 * Loads a table that must hold exactly one BaseBetaTestBossBattle row and keeps it in _data.
 * Translation is forwarded to that row.
 */
namespace cfg.Battle
{
/// <summary>
/// Single-row table: its fields are exposed directly.
/// </summary>
public class TbBaseBetaTestBossBattle
{
    private readonly BaseBetaTestBossBattle _data;

    public TbBaseBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A count of 0 or 2 throws just the same, before any row bytes are read.
        if (n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = BaseBetaTestBossBattle.DeserializeBaseBetaTestBossBattle(_buf);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}

}
