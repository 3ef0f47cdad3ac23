/*
 * Holds one row of five ints read in a fixed order: Id, BeHalfRestraint, BeFullRestraint,
 * HalfRestraint and FullRestraint. Resolve and TranslateText leave the row unchanged, and ToString
 * lists the five fields in that same order.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the RaceRelationshipConfig table.
/// </summary>
public sealed class RaceRelationshipConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// All five values are unchecked ints, so the read order is the only thing tying each value to
    /// its property; moving one line would shift values without raising any error.
    /// </summary>
    public RaceRelationshipConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        BeHalfRestraint = _buf.ReadInt();
        BeFullRestraint = _buf.ReadInt();
        HalfRestraint = _buf.ReadInt();
        FullRestraint = _buf.ReadInt();
    }

    public static RaceRelationshipConfig DeserializeRaceRelationshipConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.RaceRelationshipConfig(_buf);
    }

    public int Id { get; private set; }
    public int BeHalfRestraint { get; private set; }
    public int BeFullRestraint { get; private set; }
    public int HalfRestraint { get; private set; }
    public int FullRestraint { get; private set; }

    public const int __ID__ = 95536212;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Example: values 1, 2, 3, 4 and 5 print "{
        // Id:1,BeHalfRestraint:2,BeFullRestraint:3,HalfRestraint:4,FullRestraint:5,}".
        return "{ "
        + "Id:" + Id + ","
        + "BeHalfRestraint:" + BeHalfRestraint + ","
        + "BeFullRestraint:" + BeFullRestraint + ","
        + "HalfRestraint:" + HalfRestraint + ","
        + "FullRestraint:" + FullRestraint + ","
        + "}";
    }
}
}
