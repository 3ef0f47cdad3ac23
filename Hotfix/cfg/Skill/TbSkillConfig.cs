/*
 * Loads SkillConfig rows into a list, kept in buffer order, and a dictionary keyed by Id; callers
 * read them through DataMap, DataList or Get, and TranslateText walks the list.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbSkillConfig
{
    private readonly System.Collections.Generic.Dictionary<int, SkillConfig> _dataMap;
    private readonly System.Collections.Generic.List<SkillConfig> _dataList;
    
    public TbSkillConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, SkillConfig>();
        _dataList = new System.Collections.Generic.List<SkillConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            SkillConfig _v;
            _v = SkillConfig.DeserializeSkillConfig(_buf);
            _dataList.Add(_v);
            // A repeated Id makes Dictionary.Add throw, which ends the load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Both properties return the table's own collections, so edits to them show up in Get and
    /// TranslateText.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, SkillConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<SkillConfig> DataList => _dataList;

    public SkillConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
