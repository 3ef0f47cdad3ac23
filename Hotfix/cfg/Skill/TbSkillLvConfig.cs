/*
 * Fills a list with SkillLvConfig rows: a count comes first, and each row is then deserialized
 * from the same buffer in turn.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbSkillLvConfig
{
    private readonly System.Collections.Generic.List<SkillLvConfig> _dataList;
    
    public TbSkillLvConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<SkillLvConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkillLvConfig _v;
            _v = SkillLvConfig.DeserializeSkillLvConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Forwards the translator to each row in load order.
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
