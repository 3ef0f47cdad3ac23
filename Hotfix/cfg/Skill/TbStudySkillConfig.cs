/*
 * Loads StudySkillConfig rows into a list, reading a size and then one row per step from the
 * shared buffer; TranslateText visits each row.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbStudySkillConfig
{
    private readonly System.Collections.Generic.List<StudySkillConfig> _dataList;
    
    public TbStudySkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<StudySkillConfig>();
        
        // A size of 2 reads two rows and leaves the buffer just past them.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            StudySkillConfig _v;
            _v = StudySkillConfig.DeserializeStudySkillConfig(_buf);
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
