/*
 * Loads MissionInfoConfig rows into both a list, used by TranslateText, and a dictionary keyed by
 * Id; DataMap exposes that dictionary as the only way to read rows.
 */
namespace cfg.Task
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMissionInfoConfig
{
    private readonly System.Collections.Generic.Dictionary<int, MissionInfoConfig> _dataMap;
    private readonly System.Collections.Generic.List<MissionInfoConfig> _dataList;
    
    public TbMissionInfoConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, MissionInfoConfig>();
        _dataList = new System.Collections.Generic.List<MissionInfoConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MissionInfoConfig _v;
            _v = MissionInfoConfig.DeserializeMissionInfoConfig(_buf);
            _dataList.Add(_v);
            // Two rows with the same Id make Dictionary.Add throw, which aborts construction.
            _dataMap.Add(_v.Id, _v);
        }
    }

    /// <summary>
    /// Returns the table's own dictionary rather than a copy.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, MissionInfoConfig> DataMap => _dataMap;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
