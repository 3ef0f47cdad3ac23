/*
 * Reads a count and then FamilyBattleLandsListConfig rows from a ByteBuf, exposes them as a list,
 * and forwards a translator to every row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBattleLandsListConfig
{
    private readonly System.Collections.Generic.List<FamilyBattleLandsListConfig> _dataList;
    
    public TbFamilyBattleLandsListConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyBattleLandsListConfig>();
        
        // Rows keep their buffer order; a count of zero leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBattleLandsListConfig _v;
            _v = FamilyBattleLandsListConfig.DeserializeFamilyBattleLandsListConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the list instance the table holds, so changes through it are shared.
    /// </summary>
    public System.Collections.Generic.List<FamilyBattleLandsListConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
