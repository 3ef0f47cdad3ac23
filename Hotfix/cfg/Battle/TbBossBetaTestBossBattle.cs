/*
 * Reads a count, then that many BossBetaTestBossBattle rows, into a list in the order they appear
 * in the ByteBuf. TranslateText forwards the translator to each row.
 */
namespace cfg.Battle
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBossBetaTestBossBattle
{
    private readonly System.Collections.Generic.List<BossBetaTestBossBattle> _dataList;
    
    public TbBossBetaTestBossBattle(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BossBetaTestBossBattle>();
        
        // A count of zero or less leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BossBetaTestBossBattle _v;
            _v = BossBetaTestBossBattle.DeserializeBossBetaTestBossBattle(_buf);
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
