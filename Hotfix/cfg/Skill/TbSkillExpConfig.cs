/*
 * Reads a count and then that many SkillExpConfig rows from the buffer into a list, which
 * TranslateText walks in the same order.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbSkillExpConfig
{
    /// <summary>
    /// This is the only store; no keyed lookup is built.
    /// </summary>
    private readonly System.Collections.Generic.List<SkillExpConfig> _dataList;
    
    public TbSkillExpConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<SkillExpConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkillExpConfig _v;
            _v = SkillExpConfig.DeserializeSkillExpConfig(_buf);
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
