/*
 * Reads a row of two ints from a ByteBuf, an id and then a mirror value, and has no references to
 * resolve and no text to translate.
 */
namespace cfg.Other
{
public sealed class AnimatorMirrorConfig : Bright.Config.BeanBase 
{
    public AnimatorMirrorConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // Mirror is stored as the raw int and is not range-checked, so any value in the data is
        // kept as it is.
        Mirror = _buf.ReadInt();
    }

    public static AnimatorMirrorConfig DeserializeAnimatorMirrorConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.AnimatorMirrorConfig(_buf);
    }

    public int Id { get; private set; }
    /// <summary>
    /// 0.Left 1.Right
    /// </summary>
    public int Mirror { get; private set; }
    

    public const int __ID__ = 152216774;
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
        + "Mirror:" + Mirror + ","
        + "}";
    }
}
}
