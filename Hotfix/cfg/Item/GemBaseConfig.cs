/*
 * A row read in the order OpenLevel, OpenLevelTip, Bsxl, Bssj: three ints around one string. The
 * buffer has no field tags, so this read order must match the order in which the data was written.
 */
namespace cfg.Item
{
/// <summary>
/// Row of the GemBaseConfig table.
/// </summary>
public sealed class GemBaseConfig :  Bright.Config.BeanBase 
{
    public GemBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        Bsxl = _buf.ReadInt();
        Bssj = _buf.ReadInt();
    }

    public static GemBaseConfig DeserializeGemBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Item.GemBaseConfig(_buf);
    }

    public int OpenLevel { get; private set; }
    public string OpenLevelTip { get; private set; }
    public int Bsxl { get; private set; }
    public int Bssj { get; private set; }

    public const int __ID__ = -1218095578;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// The body is empty, so OpenLevelTip keeps the text read from the buffer even when a
    /// translator is passed.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For example, OpenLevel 10, OpenLevelTip "x", Bsxl 1 and Bssj 2 print as "{
        // OpenLevel:10,OpenLevelTip:x,Bsxl:1,Bssj:2,}".
        return "{ "
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "Bsxl:" + Bsxl + ","
        + "Bssj:" + Bssj + ","
        + "}";
    }
}
}
