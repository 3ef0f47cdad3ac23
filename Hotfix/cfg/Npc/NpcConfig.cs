/*
 * Holds one NpcConfig row read from a ByteBuf: an int Id, three strings NPCFUN, Argument and
 * NPCCREATENAME, then three ints NPCCREATEFLOORID, NPCCREATEBORNLEFTUPX and NPCCREATEBORNLEFTUPY;
 * TbNpcConfig keeps the rows in a list.
 */
namespace cfg.Npc
{
/// <summary>
/// Row of the NpcConfig table.
/// </summary>
public sealed class NpcConfig :  Bright.Config.BeanBase 
{
    public NpcConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // The three string reads come between the Id and the three int reads, so any reordering
        // here misreads every later field.
        Id = _buf.ReadInt();
        NPCFUN = _buf.ReadString();
        Argument = _buf.ReadString();
        NPCCREATENAME = _buf.ReadString();
        NPCCREATEFLOORID = _buf.ReadInt();
        NPCCREATEBORNLEFTUPX = _buf.ReadInt();
        NPCCREATEBORNLEFTUPY = _buf.ReadInt();
    }

    public static NpcConfig DeserializeNpcConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Npc.NpcConfig(_buf);
    }

    public int Id { get; private set; }
    public string NPCFUN { get; private set; }
    public string Argument { get; private set; }
    public string NPCCREATENAME { get; private set; }
    public int NPCCREATEFLOORID { get; private set; }
    public int NPCCREATEBORNLEFTUPX { get; private set; }
    public int NPCCREATEBORNLEFTUPY { get; private set; }

    public const int __ID__ = 1169765844;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// None of the three strings goes through the translator; the body is empty.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Each field is printed as name:value followed by a comma, including the last.
        return "{ "
        + "Id:" + Id + ","
        + "NPCFUN:" + NPCFUN + ","
        + "Argument:" + Argument + ","
        + "NPCCREATENAME:" + NPCCREATENAME + ","
        + "NPCCREATEFLOORID:" + NPCCREATEFLOORID + ","
        + "NPCCREATEBORNLEFTUPX:" + NPCCREATEBORNLEFTUPX + ","
        + "NPCCREATEBORNLEFTUPY:" + NPCCREATEBORNLEFTUPY + ","
        + "}";
    }
}
}
