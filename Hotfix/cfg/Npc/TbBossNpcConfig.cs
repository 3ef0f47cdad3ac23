/*
 * Reads a count and then that many BossNpcConfig rows from a ByteBuf into a private list; only
 * TranslateText uses the list afterwards.
 */
namespace cfg.Npc
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbBossNpcConfig
{
    private readonly System.Collections.Generic.List<BossNpcConfig> _dataList;
    
    public TbBossNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<BossNpcConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            BossNpcConfig _v;
            _v = BossNpcConfig.DeserializeBossNpcConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// BossNpcConfig.TranslateText is empty, so this has no effect.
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
