/*
 * Reads a count, then that many RoleHaloConfig rows, into a list in stored order. It exposes that
 * list and forwards a translator to every row.
 */
namespace cfg.Other
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbRoleHaloConfig
{
    private readonly System.Collections.Generic.List<RoleHaloConfig> _dataList;
    
    public TbRoleHaloConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<RoleHaloConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            RoleHaloConfig _v;
            _v = RoleHaloConfig.DeserializeRoleHaloConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Returns the list itself, not a copy, so changes a caller makes show up in the table.
    /// </summary>
    public System.Collections.Generic.List<RoleHaloConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
