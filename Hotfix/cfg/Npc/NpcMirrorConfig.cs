/*
 * Holds one NpcMirrorConfig row, an int Id read from a ByteBuf; TbNpcMirrorConfig builds these and
 * indexes them by Id.
 */
namespace cfg.Npc
{
/// <summary>
/// Row of the NpcMirrorConfig table.
/// </summary>
public sealed class NpcMirrorConfig :  Bright.Config.BeanBase 
{
    public NpcMirrorConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
    }

    public static NpcMirrorConfig DeserializeNpcMirrorConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Npc.NpcMirrorConfig(_buf);
    }

    public int Id { get; private set; }

    public const int __ID__ = 2061879190;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// No text fields, so nothing is translated.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Id 3 gives { Id:3,}, trailing comma kept.
        return "{ "
        + "Id:" + Id + ","
        + "}";
    }
}
}
