/*
 * Reads one effect row from a ByteBuf in this order: an id, an asset path string, an attach type
 * and three int offsets. Nothing needs resolving or translating, so those methods are empty.
 */
namespace cfg.Other
{
public sealed class ArtEffectConfig : Bright.Config.BeanBase 
{
    public ArtEffectConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // The string sits between two ints, so it must consume exactly its encoded bytes for
        // AttachType and the offsets to line up.
        AssetPath = _buf.ReadString();
        AttachType = _buf.ReadInt();
        AttachOffsetX = _buf.ReadInt();
        AttachOffsetY = _buf.ReadInt();
        AttachOffsetZ = _buf.ReadInt();
    }

    public static ArtEffectConfig DeserializeArtEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.ArtEffectConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 内置即可;  DefaultValue="@"
    /// </summary>
    public string AssetPath { get; private set; }
    /// <summary>
    /// AttachType is kept as the raw int from the data, and nothing limits it to a set of allowed
    /// values.
    /// </summary>
    public int AttachType { get; private set; }
    public int AttachOffsetX { get; private set; }
    public int AttachOffsetY { get; private set; }
    public int AttachOffsetZ { get; private set; }
    

    public const int __ID__ = -1219391720;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "AssetPath:" + AssetPath + ","
        + "AttachType:" + AttachType + ","
        + "AttachOffsetX:" + AttachOffsetX + ","
        + "AttachOffsetY:" + AttachOffsetY + ","
        + "AttachOffsetZ:" + AttachOffsetZ + ","
        + "}";
    }
}
}
