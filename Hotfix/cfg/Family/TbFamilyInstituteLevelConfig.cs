/*
 * Reads a row count and then that many FamilyInstituteLevelConfig rows into a list, in buffer
 * order. TranslateText forwards the translator to every row.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyInstituteLevelConfig
{
    private readonly System.Collections.Generic.List<FamilyInstituteLevelConfig> _dataList;
    
    public TbFamilyInstituteLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyInstituteLevelConfig>();
        
        // A count of zero or less leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyInstituteLevelConfig _v;
            _v = FamilyInstituteLevelConfig.DeserializeFamilyInstituteLevelConfig(_buf);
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
