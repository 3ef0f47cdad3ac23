/*
 * Fills a list with MissionStepInfoConfig rows, read one after another from a count-prefixed
 * buffer, and forwards a translator to each row when asked.
 */
namespace cfg.Task
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMissionStepInfoConfig
{
    private readonly System.Collections.Generic.List<MissionStepInfoConfig> _dataList;
    
    public TbMissionStepInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<MissionStepInfoConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MissionStepInfoConfig _v;
            // Each call advances the buffer past one row, so the next iteration starts at the
            // following row.
            _v = MissionStepInfoConfig.DeserializeMissionStepInfoConfig(_buf);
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
