/*
 * Reads a row count, then that many CommSkillConfig rows one after another from the same buffer
 * into a list kept in file order.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbCommSkillConfig
{
    private readonly System.Collections.Generic.List<CommSkillConfig> _dataList;
    
    public TbCommSkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<CommSkillConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            CommSkillConfig _v;
            _v = CommSkillConfig.DeserializeCommSkillConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Visits the rows in load order and hands each the same translator.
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
