/*
 * Reads a count-prefixed sequence of rows into a private list in stored order; nothing outside
 * reaches the rows except through TranslateText.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCivilianPetLimitConfig
{
    private readonly System.Collections.Generic.List<CivilianPetLimitConfig> _dataList;
    
    public TbCivilianPetLimitConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CivilianPetLimitConfig>();
        
        // A count of 0 or less skips the loop, leaving an empty list.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CivilianPetLimitConfig _v;
            _v = CivilianPetLimitConfig.DeserializeCivilianPetLimitConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Visits every row in stored order and passes the same translator to each one.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
