/*
 * Represents one row of 24 int values, an Id followed by 23 ITEM fields, read from a byte buffer
 * in a fixed order. A static factory wraps the constructor, and the row reports a constant type
 * id. Text translation is ignored because every field is an int, and ToString formats all fields
 * as a brace-wrapped list. Adding, removing or reordering a field must match the buffer layout
 * exactly, or every later value is misread.
 */
namespace cfg.Skill
{
/// <summary>
/// Row of the JobsConfig table.
/// </summary>
public sealed class JobsConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// The reads happen in declaration order, so swapping two lines would silently swap their
    /// values rather than fail.
    /// </summary>
    public JobsConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Each ReadInt consumes the next int, so the row's width is fixed at 24 values.
        ITEMSWORD = _buf.ReadInt();
        ITEMAXE = _buf.ReadInt();
        ITEMSPEAR = _buf.ReadInt();
        ITEMSTAFF = _buf.ReadInt();
        ITEMBOW = _buf.ReadInt();
        ITEMKNIFE = _buf.ReadInt();
        ITEMBOOMERANG = _buf.ReadInt();
        ITEMSHIELD = _buf.ReadInt();
        ITEMHELM = _buf.ReadInt();
        ITEMHAT = _buf.ReadInt();
        ITEMARMOUR = _buf.ReadInt();
        ITEMCLOTHES = _buf.ReadInt();
        ITEMROBE = _buf.ReadInt();
        ITEMBOOTS = _buf.ReadInt();
        ITEMSHOES = _buf.ReadInt();
        ITEMBRACELET = _buf.ReadInt();
        ITEMMUSIC = _buf.ReadInt();
        ITEMNECKLACE = _buf.ReadInt();
        ITEMRING = _buf.ReadInt();
        ITEMBELT = _buf.ReadInt();
        ITEMEARRING = _buf.ReadInt();
        ITEMAMULET = _buf.ReadInt();
        ITEMCRYSTAL = _buf.ReadInt();
    }

    /// <summary>
    /// Only runs the constructor, giving callers one static entry point to build a row from a
    /// buffer.
    /// </summary>
    public static JobsConfig DeserializeJobsConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Skill.JobsConfig(_buf);
    }

    /// <summary>
    /// Setters are private, so values change only inside the constructor.
    /// </summary>
    public int Id { get; private set; }
    public int ITEMSWORD { get; private set; }
    public int ITEMAXE { get; private set; }
    public int ITEMSPEAR { get; private set; }
    public int ITEMSTAFF { get; private set; }
    public int ITEMBOW { get; private set; }
    public int ITEMKNIFE { get; private set; }
    public int ITEMBOOMERANG { get; private set; }
    public int ITEMSHIELD { get; private set; }
    public int ITEMHELM { get; private set; }
    public int ITEMHAT { get; private set; }
    public int ITEMARMOUR { get; private set; }
    public int ITEMCLOTHES { get; private set; }
    public int ITEMROBE { get; private set; }
    public int ITEMBOOTS { get; private set; }
    public int ITEMSHOES { get; private set; }
    public int ITEMBRACELET { get; private set; }
    public int ITEMMUSIC { get; private set; }
    public int ITEMNECKLACE { get; private set; }
    public int ITEMRING { get; private set; }
    public int ITEMBELT { get; private set; }
    public int ITEMEARRING { get; private set; }
    public int ITEMAMULET { get; private set; }
    public int ITEMCRYSTAL { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant, and nothing here derives it.
    /// </summary>
    public const int __ID__ = -2054583881;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty because no field is a string.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Lists the fields in read order, each followed by a comma, e.g. "{
    /// Id:1,ITEMSWORD:0,...,ITEMCRYSTAL:0,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "ITEMSWORD:" + ITEMSWORD + ","
        + "ITEMAXE:" + ITEMAXE + ","
        + "ITEMSPEAR:" + ITEMSPEAR + ","
        + "ITEMSTAFF:" + ITEMSTAFF + ","
        + "ITEMBOW:" + ITEMBOW + ","
        + "ITEMKNIFE:" + ITEMKNIFE + ","
        + "ITEMBOOMERANG:" + ITEMBOOMERANG + ","
        + "ITEMSHIELD:" + ITEMSHIELD + ","
        + "ITEMHELM:" + ITEMHELM + ","
        + "ITEMHAT:" + ITEMHAT + ","
        + "ITEMARMOUR:" + ITEMARMOUR + ","
        + "ITEMCLOTHES:" + ITEMCLOTHES + ","
        + "ITEMROBE:" + ITEMROBE + ","
        + "ITEMBOOTS:" + ITEMBOOTS + ","
        + "ITEMSHOES:" + ITEMSHOES + ","
        + "ITEMBRACELET:" + ITEMBRACELET + ","
        + "ITEMMUSIC:" + ITEMMUSIC + ","
        + "ITEMNECKLACE:" + ITEMNECKLACE + ","
        + "ITEMRING:" + ITEMRING + ","
        + "ITEMBELT:" + ITEMBELT + ","
        + "ITEMEARRING:" + ITEMEARRING + ","
        + "ITEMAMULET:" + ITEMAMULET + ","
        + "ITEMCRYSTAL:" + ITEMCRYSTAL + ","
        + "}";
    }
}
}
