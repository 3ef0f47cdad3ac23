/*
 * Reads a count, then that many MissionMainConfig rows from the buffer into a list; TranslateText
 * is the only member that touches them.
 */
namespace cfg.Task
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMissionMainConfig
{
    private readonly System.Collections.Generic.List<MissionMainConfig> _dataList;
    
    public TbMissionMainConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<MissionMainConfig>();
        
        // A count of zero leaves the table empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MissionMainConfig _v;
            _v = MissionMainConfig.DeserializeMissionMainConfig(_buf);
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
