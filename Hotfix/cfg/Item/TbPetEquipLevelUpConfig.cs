/*
 * Reads PetEquipLevelUpConfig rows from the buffer into a list in file order and exposes that list
 * through DataList. TranslateText passes a translator to each row.
 */
namespace cfg.Item
{
/// <summary>
/// Rows in file order.
/// </summary>
public class TbPetEquipLevelUpConfig
{
    private readonly System.Collections.Generic.List<PetEquipLevelUpConfig> _dataList;
    
    public TbPetEquipLevelUpConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataList = new System.Collections.Generic.List<PetEquipLevelUpConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            PetEquipLevelUpConfig _v;
            _v = PetEquipLevelUpConfig.DeserializePetEquipLevelUpConfig(_buf);
            _dataList.Add(_v);
        }
    }

    /// <summary>
    /// Callers get the list itself, so index i is the i-th row read, and editing the list changes
    /// the table for all users.
    /// </summary>
    public System.Collections.Generic.List<PetEquipLevelUpConfig> DataList => _dataList;

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
