/*
 * Deserializes FamilyBattleTimerListConfig rows from a ByteBuf, count first, exposes the list, and
 * lets each row translate its text on request.
 */
namespace cfg.Active
{
/// <summary>
/// Rows in file order.
/// </summary>
public class TbFamilyBattleTimerListConfig
{
    private readonly System.Collections.Generic.List<FamilyBattleTimerListConfig> _dataList;
    
    public TbFamilyBattleTimerListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyBattleTimerListConfig>();
        
        // Rows are appended in buffer order, and zero leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBattleTimerListConfig _v;
            _v = FamilyBattleTimerListConfig.DeserializeFamilyBattleTimerListConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Gives callers the live list rather than a copy, so their changes reach the table.
    /// </summary>
    public System.Collections.Generic.List<FamilyBattleTimerListConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
