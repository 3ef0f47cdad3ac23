/*
 * Reads a row from a ByteBuf that links an animation id to an effect id, with three float scale
 * factors and three int attach offsets, all in declaration order. Resolve and TranslateText are
 * empty because nothing points to other tables or to text.
 */
namespace cfg.Other
{
public sealed class AnimWithArtEffectConfig : Bright.Config.BeanBase 
{
    public AnimWithArtEffectConfig(Bright.Serialization.ByteBuf _buf) 
    {
        AnimId = _buf.ReadInt();
        EffectId = _buf.ReadInt();
        // The scales are read as floats but the offsets below as ints, so types and byte widths
        // must match the writer exactly or every later value is misread.
        ScaleX = _buf.ReadFloat();
        ScaleY = _buf.ReadFloat();
        ScaleZ = _buf.ReadFloat();
        AttachOffsetX = _buf.ReadInt();
        AttachOffsetY = _buf.ReadInt();
        AttachOffsetZ = _buf.ReadInt();
    }

    public static AnimWithArtEffectConfig DeserializeAnimWithArtEffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.AnimWithArtEffectConfig(_buf);
    }

    public int AnimId { get; private set; }
    public int EffectId { get; private set; }
    public float ScaleX { get; private set; }
    public float ScaleY { get; private set; }
    public float ScaleZ { get; private set; }
    public int AttachOffsetX { get; private set; }
    public int AttachOffsetY { get; private set; }
    public int AttachOffsetZ { get; private set; }
    

    public const int __ID__ = 2074620321;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Produces text such as { AnimId:1,EffectId:2,ScaleX:1,...,AttachOffsetZ:0,}, with a comma
        // left before the closing brace.
        return "{ "
        + "AnimId:" + AnimId + ","
        + "EffectId:" + EffectId + ","
        + "ScaleX:" + ScaleX + ","
        + "ScaleY:" + ScaleY + ","
        + "ScaleZ:" + ScaleZ + ","
        + "AttachOffsetX:" + AttachOffsetX + ","
        + "AttachOffsetY:" + AttachOffsetY + ","
        + "AttachOffsetZ:" + AttachOffsetZ + ","
        + "}";
    }
}
}
