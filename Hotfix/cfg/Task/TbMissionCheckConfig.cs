/*
 * Loads MissionCheckConfig rows into a list: a count is read first, then each row is deserialized
 * from the same buffer in order.
 */
namespace cfg.Task
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMissionCheckConfig
{
    private readonly System.Collections.Generic.List<MissionCheckConfig> _dataList;
    
    public TbMissionCheckConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<MissionCheckConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MissionCheckConfig _v;
            _v = MissionCheckConfig.DeserializeMissionCheckConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Calls each row's TranslateText in load order with the same translator.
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
