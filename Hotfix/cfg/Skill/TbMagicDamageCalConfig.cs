/*
 * Loads MagicDamageCalConfig rows into a list from a count-prefixed buffer and forwards a
 * translator to each row on request.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbMagicDamageCalConfig
{
    private readonly System.Collections.Generic.List<MagicDamageCalConfig> _dataList;
    
    public TbMagicDamageCalConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<MagicDamageCalConfig>();
        
        // With a size of zero the loop body never runs and the table is empty.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            MagicDamageCalConfig _v;
            _v = MagicDamageCalConfig.DeserializeMagicDamageCalConfig(_buf);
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
