/*
 * Loads RaidFloorConfig rows, whose only field is Id, from a ByteBuf: a count first, then each
 * row, stored in a list in read order.
 */
namespace cfg.Map
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbRaidFloorConfig
{
    private readonly System.Collections.Generic.List<RaidFloorConfig> _dataList;
    
    public TbRaidFloorConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<RaidFloorConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RaidFloorConfig _v;
            _v = RaidFloorConfig.DeserializeRaidFloorConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// RaidFloorConfig.TranslateText is empty, so calling this changes no row.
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
