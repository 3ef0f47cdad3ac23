/*
 * Reads a count and then that many BattleBetaTestBossBattle rows from the ByteBuf into a list,
 * keeping buffer order. TranslateText passes the translator to each row in that order.
 */
namespace cfg.Battle
{
/// <summary>
/// Rows keyed by Index.
/// </summary>
public class TbBattleBetaTestBossBattle
{
    private readonly System.Collections.Generic.List<BattleBetaTestBossBattle> _dataList;
    
    public TbBattleBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BattleBetaTestBossBattle>();
        
        // Zero or a negative count leaves the table empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BattleBetaTestBossBattle _v;
            _v = BattleBetaTestBossBattle.DeserializeBattleBetaTestBossBattle(_buf);
            _dataList.Add(_v);
        }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
