/*
 * Deserializes one row of 21 values, mostly ints plus two strings, Name and BroadMsg, reading each
 * straight from the ByteBuf into a read-only property. ToString prints the same 21 values in the
 * same order, while Resolve and TranslateText leave the row unchanged. The only ordering rule is
 * that the reads match the stored layout.
 */
namespace cfg.Active
{
/// <summary>
/// Row of the ShovelForTreasureBaseConfig table.
/// </summary>
public sealed class ShovelForTreasureBaseConfig :  Bright.Config.BeanBase 
{
    public ShovelForTreasureBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The fields are read in the exact order the binary row stores them, so moving, dropping
        // or inserting a read misaligns every later field.
        Name = _buf.ReadString();
        Servernumber = _buf.ReadInt();
        ShoveId = _buf.ReadInt();
        ShoveDifSec = _buf.ReadInt();
        EnterNpc = _buf.ReadInt();
        StartWeek = _buf.ReadInt();
        StartHour = _buf.ReadInt();
        StartMin = _buf.ReadInt();
        CloseHour = _buf.ReadInt();
        CloseMin = _buf.ReadInt();
        BroadHour = _buf.ReadInt();
        BroadMin = _buf.ReadInt();
        BroadDif = _buf.ReadInt();
        BroadCnt = _buf.ReadInt();
        // The second string sits between BroadCnt and BroadMap, so it must stay the 15th of the 21
        // reads.
        BroadMsg = _buf.ReadString();
        BroadMap = _buf.ReadInt();
        Mapid = _buf.ReadInt();
        Floor = _buf.ReadInt();
        X = _buf.ReadInt();
        Y = _buf.ReadInt();
        // Level is the last value, leaving the buffer just past this row and ready for the next
        // one.
        Level = _buf.ReadInt();
    }

    public static ShovelForTreasureBaseConfig DeserializeShovelForTreasureBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.ShovelForTreasureBaseConfig(_buf);
    }

    public string Name { get; private set; }
    public int Servernumber { get; private set; }
    public int ShoveId { get; private set; }
    public int ShoveDifSec { get; private set; }
    public int EnterNpc { get; private set; }
    public int StartWeek { get; private set; }
    public int StartHour { get; private set; }
    public int StartMin { get; private set; }
    public int CloseHour { get; private set; }
    public int CloseMin { get; private set; }
    public int BroadHour { get; private set; }
    public int BroadMin { get; private set; }
    public int BroadDif { get; private set; }
    public int BroadCnt { get; private set; }
    public string BroadMsg { get; private set; }
    public int BroadMap { get; private set; }
    public int Mapid { get; private set; }
    public int Floor { get; private set; }
    public int X { get; private set; }
    public int Y { get; private set; }
    public int Level { get; private set; }

    public const int __ID__ = -187474990;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Empty: no field refers to another table, so _tables goes unused.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints all 21 fields in read order as name:value pairs, each followed by a comma, so the
        // output ends like "Level:10,}" when Level is 10.
        return "{ "
        + "Name:" + Name + ","
        + "Servernumber:" + Servernumber + ","
        + "ShoveId:" + ShoveId + ","
        + "ShoveDifSec:" + ShoveDifSec + ","
        + "EnterNpc:" + EnterNpc + ","
        + "StartWeek:" + StartWeek + ","
        + "StartHour:" + StartHour + ","
        + "StartMin:" + StartMin + ","
        + "CloseHour:" + CloseHour + ","
        + "CloseMin:" + CloseMin + ","
        + "BroadHour:" + BroadHour + ","
        + "BroadMin:" + BroadMin + ","
        + "BroadDif:" + BroadDif + ","
        + "BroadCnt:" + BroadCnt + ","
        + "BroadMsg:" + BroadMsg + ","
        + "BroadMap:" + BroadMap + ","
        + "Mapid:" + Mapid + ","
        + "Floor:" + Floor + ","
        + "X:" + X + ","
        + "Y:" + Y + ","
        + "Level:" + Level + ","
        + "}";
    }
}
}
