/*
 * Reads a count from the ByteBuf, then deserializes that many BattleWatchConfig rows into a list
 * in buffer order. Translation is passed on to each row.
 */
namespace cfg.Battle
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBattleWatchConfig
{
    private readonly System.Collections.Generic.List<BattleWatchConfig> _dataList;
    
    public TbBattleWatchConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BattleWatchConfig>();
        
        // A count of zero or less yields an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BattleWatchConfig _v;
            _v = BattleWatchConfig.DeserializeBattleWatchConfig(_buf);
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
