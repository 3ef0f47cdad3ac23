/*
 * Reads a row count and then that many FamilyTechConfig rows from the buffer into a list, kept in
 * read order. It later passes a translator to every row. No member returns the rows or finds one
 * by Id.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyTechConfig
{
    private readonly System.Collections.Generic.List<FamilyTechConfig> _dataList;
    
    public TbFamilyTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyTechConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyTechConfig _v;
            _v = FamilyTechConfig.DeserializeFamilyTechConfig(_buf);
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
