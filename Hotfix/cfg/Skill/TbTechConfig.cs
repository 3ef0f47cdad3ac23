/*
 * Loads TechConfig rows into a list and a dictionary keyed by the (ID, Level) pair, so one ID can
 * have a row per level; Get looks rows up by both parts.
 */
namespace cfg.Skill
{
/// <summary>
/// Rows keyed by ID and Level together.
/// </summary>
public class TbTechConfig
{
    private readonly System.Collections.Generic.List<TechConfig> _dataList;
    private readonly System.Collections.Generic.Dictionary<(int, int), TechConfig> _dataMapUnion;
    
    public TbTechConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<TechConfig>();
        _dataMapUnion = new System.Collections.Generic.Dictionary<(int, int), TechConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            TechConfig _v;
            _v = TechConfig.DeserializeTechConfig(_buf);
            _dataList.Add(_v);
            // Rows (7, 1) and (7, 2) can both be stored, but a second (7, 1) makes Add throw.
            _dataMapUnion.Add((_v.ID, _v.Level), _v);
        }
    }

    /// <summary>
    /// Returns null when no row has that ID and level pair.
    /// </summary>
    public TechConfig Get(int iD, int level) => _dataMapUnion.TryGetValue((iD, level), out var v) ? v : null;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
