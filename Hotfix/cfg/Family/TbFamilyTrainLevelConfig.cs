/*
 * Builds a list of FamilyTrainLevelConfig rows from a buffer when constructed, one row per counted
 * entry and in read order. TranslateText then hands a translator to each row in that same order.
 * The list is private and has no lookup.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTrainLevelConfig
{
    private readonly System.Collections.Generic.List<FamilyTrainLevelConfig> _dataList;
    
    public TbFamilyTrainLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyTrainLevelConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTrainLevelConfig _v;
            _v = FamilyTrainLevelConfig.DeserializeFamilyTrainLevelConfig(_buf);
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
