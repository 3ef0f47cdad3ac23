/*
 * Loads FamilyLevelConfig rows into a list by reading a count and then that many rows from the
 * ByteBuf. Translation goes to each row in turn.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyLevelConfig
{
    private readonly System.Collections.Generic.List<FamilyLevelConfig> _dataList;
    
    public TbFamilyLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyLevelConfig>();
        
        // Zero or a negative count yields an empty table.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyLevelConfig _v;
            _v = FamilyLevelConfig.DeserializeFamilyLevelConfig(_buf);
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
