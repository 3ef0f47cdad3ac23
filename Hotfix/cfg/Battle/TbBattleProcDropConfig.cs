/*
 * Reads a row count, then that many BattleProcDropConfig rows, into a list in buffer order.
 * TranslateText hands the translator to each row.
 */
namespace cfg.Battle
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBattleProcDropConfig
{
    private readonly System.Collections.Generic.List<BattleProcDropConfig> _dataList;
    
    public TbBattleProcDropConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BattleProcDropConfig>();
        
        // A count of zero or less leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BattleProcDropConfig _v;
            _v = BattleProcDropConfig.DeserializeBattleProcDropConfig(_buf);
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
