/*
 * Reads the MagicDamageBaseConfig table: a size, then that many single-Id rows kept in a list;
 * TranslateText walks them, though each row's TranslateText does nothing.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMagicDamageBaseConfig
{
    private readonly System.Collections.Generic.List<MagicDamageBaseConfig> _dataList;
    
    public TbMagicDamageBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<MagicDamageBaseConfig>();
        
        // n counts down from the size to one, so a size of 3 yields exactly three rows.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MagicDamageBaseConfig _v;
            _v = MagicDamageBaseConfig.DeserializeMagicDamageBaseConfig(_buf);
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
