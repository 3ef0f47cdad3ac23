/*
 * Deserializes FamilyBattleBaseConfig rows from a count-prefixed ByteBuf sequence into a private
 * list and applies a translator to each row.
 */
namespace cfg.Active
{
/// <summary>
/// Rows keyed by Id.
/// </summary>
public class TbFamilyBattleBaseConfig
{
    private readonly System.Collections.Generic.List<FamilyBattleBaseConfig> _dataList;
    
    public TbFamilyBattleBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<FamilyBattleBaseConfig>();
        
        // The size is read once; each row consumes its bytes before the next is read, and zero
        // reads none.
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            FamilyBattleBaseConfig _v;
            _v = FamilyBattleBaseConfig.DeserializeFamilyBattleBaseConfig(_buf);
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
