/*
 * Loads the BattleRebirthConfig table: a size read from the buffer tells how many rows follow,
 * each row is deserialized in order into a list, and TranslateText forwards the translator to
 * every row.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBattleRebirthConfig
{
    private readonly System.Collections.Generic.List<BattleRebirthConfig> _dataList;
    
    public TbBattleRebirthConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BattleRebirthConfig>();
        
        // A size of zero leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BattleRebirthConfig _v;
            _v = BattleRebirthConfig.DeserializeBattleRebirthConfig(_buf);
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
