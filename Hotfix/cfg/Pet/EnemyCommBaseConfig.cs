/*
 * Holds one row made of an int Id, a string ETNAME and a long run of int fields, all read from the
 * buffer in one fixed order. TbCommEnemyBaseConfig builds these rows and keys them by Id. The row
 * does not change after construction, and ToString lists every field by name in read order.
 */
namespace cfg.Pet
{
/// <summary>
/// Row of the EnemyCommBaseConfig table.
/// </summary>
public sealed class EnemyCommBaseConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each read takes the next value from the buffer, so this sequence must match the stored
    /// layout field for field. Adding, removing or swapping one line shifts every later value into
    /// the wrong property, and a misplaced ReadString would misread the bytes that follow it.
    /// </summary>
    public EnemyCommBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // ETNAME is the only string field; every other field in the row is an int.
        ETNAME = _buf.ReadString();
        ETIMGNUMBER = _buf.ReadInt();
        ETFIREAT = _buf.ReadInt();
        ETEARTHAT = _buf.ReadInt();
        ETWATERAT = _buf.ReadInt();
        ETWINDAT = _buf.ReadInt();
        ETBASEVITAL = _buf.ReadInt();
        ETBASESTR = _buf.ReadInt();
        ETBASETGH = _buf.ReadInt();
        ETBASEQUICK = _buf.ReadInt();
        ETBASEMAGIC = _buf.ReadInt();
        ETTRIBE = _buf.ReadInt();
        // PetTypes sits between ETTRIBE and ETTEMPNO in the layout and must stay at this position,
        // even though its name is styled differently.
        PetTypes = _buf.ReadInt();
        ETTEMPNO = _buf.ReadInt();
        ETRARE = _buf.ReadInt();
        // The ten ETPETSKILL fields are read as ten separate ints, 1 through 10, not as a list, so
        // their number is fixed by the layout.
        ETPETSKILL1 = _buf.ReadInt();
        ETPETSKILL2 = _buf.ReadInt();
        ETPETSKILL3 = _buf.ReadInt();
        ETPETSKILL4 = _buf.ReadInt();
        ETPETSKILL5 = _buf.ReadInt();
        ETPETSKILL6 = _buf.ReadInt();
        ETPETSKILL7 = _buf.ReadInt();
        ETPETSKILL8 = _buf.ReadInt();
        ETPETSKILL9 = _buf.ReadInt();
        ETPETSKILL10 = _buf.ReadInt();
        ETPOISON = _buf.ReadInt();
        ETSLEEP = _buf.ReadInt();
        ETSTONE = _buf.ReadInt();
        ETDRUNK = _buf.ReadInt();
        ETCONFUSION = _buf.ReadInt();
        ETAMNESIA = _buf.ReadInt();
        ETALBUMNO = _buf.ReadInt();
        ETCRITICAL = _buf.ReadInt();
        ETCOUNTER = _buf.ReadInt();
        ETHITRATE = _buf.ReadInt();
        ETAVOIDRATE = _buf.ReadInt();
        ETSLOT = _buf.ReadInt();
        ETALBUMCANPETFLG = _buf.ReadInt();
    }

    public static EnemyCommBaseConfig DeserializeEnemyCommBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Pet.EnemyCommBaseConfig(_buf);
    }

    /// <summary>
    /// Every property has a private setter, so values are set only by the constructor.
    /// </summary>
    public int Id { get; private set; }
    public string ETNAME { get; private set; }
    public int ETIMGNUMBER { get; private set; }
    public int ETFIREAT { get; private set; }
    public int ETEARTHAT { get; private set; }
    public int ETWATERAT { get; private set; }
    public int ETWINDAT { get; private set; }
    public int ETBASEVITAL { get; private set; }
    public int ETBASESTR { get; private set; }
    public int ETBASETGH { get; private set; }
    public int ETBASEQUICK { get; private set; }
    public int ETBASEMAGIC { get; private set; }
    public int ETTRIBE { get; private set; }
    public int PetTypes { get; private set; }
    public int ETTEMPNO { get; private set; }
    public int ETRARE { get; private set; }
    public int ETPETSKILL1 { get; private set; }
    public int ETPETSKILL2 { get; private set; }
    public int ETPETSKILL3 { get; private set; }
    public int ETPETSKILL4 { get; private set; }
    public int ETPETSKILL5 { get; private set; }
    public int ETPETSKILL6 { get; private set; }
    public int ETPETSKILL7 { get; private set; }
    public int ETPETSKILL8 { get; private set; }
    public int ETPETSKILL9 { get; private set; }
    public int ETPETSKILL10 { get; private set; }
    public int ETPOISON { get; private set; }
    public int ETSLEEP { get; private set; }
    public int ETSTONE { get; private set; }
    public int ETDRUNK { get; private set; }
    public int ETCONFUSION { get; private set; }
    public int ETAMNESIA { get; private set; }
    public int ETALBUMNO { get; private set; }
    public int ETCRITICAL { get; private set; }
    public int ETCOUNTER { get; private set; }
    public int ETHITRATE { get; private set; }
    public int ETAVOIDRATE { get; private set; }
    public int ETSLOT { get; private set; }
    public int ETALBUMCANPETFLG { get; private set; }

    public const int __ID__ = 354343089;
    /// <summary>
    /// Returns the fixed type constant, which is the same for every instance of this class.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Takes the translator but leaves every field unchanged, ETNAME included.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Output follows read order, with each name as written. For example, a row starting with
        // Id 5 and ETNAME "x" begins "{ Id:5,ETNAME:x," and the text ends with ",}". A null ETNAME
        // prints as nothing between its colon and comma.
        return "{ "
        + "Id:" + Id + ","
        + "ETNAME:" + ETNAME + ","
        + "ETIMGNUMBER:" + ETIMGNUMBER + ","
        + "ETFIREAT:" + ETFIREAT + ","
        + "ETEARTHAT:" + ETEARTHAT + ","
        + "ETWATERAT:" + ETWATERAT + ","
        + "ETWINDAT:" + ETWINDAT + ","
        + "ETBASEVITAL:" + ETBASEVITAL + ","
        + "ETBASESTR:" + ETBASESTR + ","
        + "ETBASETGH:" + ETBASETGH + ","
        + "ETBASEQUICK:" + ETBASEQUICK + ","
        + "ETBASEMAGIC:" + ETBASEMAGIC + ","
        + "ETTRIBE:" + ETTRIBE + ","
        + "PetTypes:" + PetTypes + ","
        + "ETTEMPNO:" + ETTEMPNO + ","
        + "ETRARE:" + ETRARE + ","
        + "ETPETSKILL1:" + ETPETSKILL1 + ","
        + "ETPETSKILL2:" + ETPETSKILL2 + ","
        + "ETPETSKILL3:" + ETPETSKILL3 + ","
        + "ETPETSKILL4:" + ETPETSKILL4 + ","
        + "ETPETSKILL5:" + ETPETSKILL5 + ","
        + "ETPETSKILL6:" + ETPETSKILL6 + ","
        + "ETPETSKILL7:" + ETPETSKILL7 + ","
        + "ETPETSKILL8:" + ETPETSKILL8 + ","
        + "ETPETSKILL9:" + ETPETSKILL9 + ","
        + "ETPETSKILL10:" + ETPETSKILL10 + ","
        + "ETPOISON:" + ETPOISON + ","
        + "ETSLEEP:" + ETSLEEP + ","
        + "ETSTONE:" + ETSTONE + ","
        + "ETDRUNK:" + ETDRUNK + ","
        + "ETCONFUSION:" + ETCONFUSION + ","
        + "ETAMNESIA:" + ETAMNESIA + ","
        + "ETALBUMNO:" + ETALBUMNO + ","
        + "ETCRITICAL:" + ETCRITICAL + ","
        + "ETCOUNTER:" + ETCOUNTER + ","
        + "ETHITRATE:" + ETHITRATE + ","
        + "ETAVOIDRATE:" + ETAVOIDRATE + ","
        + "ETSLOT:" + ETSLOT + ","
        + "ETALBUMCANPETFLG:" + ETALBUMCANPETFLG + ","
        + "}";
    }
}
}
