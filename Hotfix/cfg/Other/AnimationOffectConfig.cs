/*
 * Reads a row of three ints from a ByteBuf: an id, then an X offset and a Y offset. The
 * deserializer only calls the constructor, and Resolve and TranslateText have nothing to do.
 */
namespace cfg.Other
{
/// <summary>
/// 动画偏移;  ModuleBelong="@(&quot;EffectControl&quot;)"
/// </summary>
public sealed class AnimationOffectConfig : Bright.Config.BeanBase 
{
    public AnimationOffectConfig(Bright.Serialization.ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
        OffectX = _buf.ReadInt();
        OffectY = _buf.ReadInt();
    }

    public static AnimationOffectConfig DeserializeAnimationOffectConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.AnimationOffectConfig(_buf);
    }

    /// <summary>
    /// OldId=&quot;AnimationId&quot;
    /// </summary>
    public int ID { get; private set; }
    /// <summary>
    /// OldId=&quot;CollisionEffectOffectX&quot;
    /// </summary>
    public int OffectX { get; private set; }
    /// <summary>
    /// OldId=&quot;CollisionEffectOffectY&quot;
    /// </summary>
    public int OffectY { get; private set; }
    

    /// <summary>
    /// GetTypeId returns this constant, so every instance of the class reports the same id.
    /// </summary>
    public const int __ID__ = -714913041;
    public override int GetTypeId() => __ID__;

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // For ID 5 with offsets 10 and -3, this returns { ID:5,OffectX:10,OffectY:-3,}, including
        // the trailing comma.
        return "{ "
        + "ID:" + ID + ","
        + "OffectX:" + OffectX + ","
        + "OffectY:" + OffectY + ","
        + "}";
    }
}
}
