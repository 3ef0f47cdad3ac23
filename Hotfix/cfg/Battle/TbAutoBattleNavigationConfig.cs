/*
 * Loads AutoBattleNavigation rows from a ByteBuf into a list. It reads a count first and then that
 * many rows, keeping buffer order. TranslateText forwards the translator to every row.
 */
namespace cfg.Battle
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbAutoBattleNavigationConfig
{
    private readonly System.Collections.Generic.List<AutoBattleNavigation> _dataList;
    
    public TbAutoBattleNavigationConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<AutoBattleNavigation>();
        
        // A count of zero or less skips the loop and leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            AutoBattleNavigation _v;
            _v = AutoBattleNavigation.DeserializeAutoBattleNavigation(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Hands out the table's own list, so a caller's changes to it are seen by every other reader.
    /// </summary>
    public System.Collections.Generic.List<AutoBattleNavigation> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
