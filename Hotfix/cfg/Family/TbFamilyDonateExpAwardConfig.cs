/*
 * Reads a count, then that many FamilyDonateExpAwardConfig rows, from the ByteBuf into a list kept
 * in buffer order. TranslateText hands the translator to each row.
 */
namespace cfg.Family
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyDonateExpAwardConfig
{
    private readonly System.Collections.Generic.List<FamilyDonateExpAwardConfig> _dataList;
    
    public TbFamilyDonateExpAwardConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyDonateExpAwardConfig>();
        
        // Zero or a negative count leaves the list empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyDonateExpAwardConfig _v;
            _v = FamilyDonateExpAwardConfig.DeserializeFamilyDonateExpAwardConfig(_buf);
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
