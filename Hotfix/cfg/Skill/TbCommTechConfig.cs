/*
 * Builds the CommTechConfig table as a plain list: the count comes first, then each row is
 * deserialized from the shared buffer in order.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCommTechConfig
{
    /// <summary>
    /// This is the only store; the table offers no lookup by key.
    /// </summary>
    private readonly System.Collections.Generic.List<CommTechConfig> _dataList;
    
    public TbCommTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CommTechConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CommTechConfig _v;
            _v = CommTechConfig.DeserializeCommTechConfig(_buf);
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
