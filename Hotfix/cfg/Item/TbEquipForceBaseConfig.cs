/*
 * Loads a table that holds exactly one EquipForceBaseConfig record. It checks that the stored
 * count is 1 before deserializing the record. It then exposes that record's fields directly as its
 * own read-only properties. Resolve and TranslateText forward to the single record.
 */
namespace cfg.Item
{
public class TbEquipForceBaseConfig
{
    private readonly EquipForceBaseConfig _data;

    public TbEquipForceBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        // A count other than 1, including 0 or 2, throws SerializationException before any record
        // data is read.
        if(_buf.ReadSize() != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = EquipForceBaseConfig.DeserializeEquipForceBaseConfig(_buf);
    }

    /// <summary>
    /// Each of these properties reads straight from the one loaded record.
    /// </summary>
    public int OpenLevel => _data.OpenLevel;
    public string OpenLevelTip => _data.OpenLevelTip;
    public int Itemid => _data.Itemid;
    public System.Collections.Generic.List<Award_s> RefineCost => _data.RefineCost;
    public int IntensifyValue => _data.IntensifyValue;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Resolves the single record. This table has no list to walk.
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }
}
}
