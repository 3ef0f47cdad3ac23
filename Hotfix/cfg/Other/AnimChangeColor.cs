/*
 * Reads one row from a ByteBuf that pairs a target animation id with another animation id, a
 * material name and a bool flag, in that order. No field references another table or text, so
 * Resolve and TranslateText are empty, and ToString prints each field followed by a comma.
 */
namespace cfg.Other
{
/// <summary>
/// 播放某动画，目标动画需要换色
/// </summary>
public sealed class AnimChangeColor : Bright.Config.BeanBase 
{
    public AnimChangeColor(Bright.Serialization.ByteBuf _buf) 
    {
        TargetAnimID = _buf.ReadInt();
        ChangeColorAnimID = _buf.ReadInt();
        ChangeColorMat = _buf.ReadString();
        // The flag is read last, and all four reads must match the writer's order and types; for
        // example, swapping the two int reads would swap which animation is treated as the target.
        Expand = _buf.ReadBool();
    }

    public static AnimChangeColor DeserializeAnimChangeColor(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.AnimChangeColor(_buf);
    }

    public int TargetAnimID { get; private set; }
    /// <summary>
    /// 换了哪个动画的颜色
    /// </summary>
    public int ChangeColorAnimID { get; private set; }
    /// <summary>
    /// 换了哪个材质
    /// </summary>
    public string ChangeColorMat { get; private set; }
    /// <summary>
    /// 若判断目标Id下没有涉及到本动画作为色卡,需要对本动画Id进一步扩展
    /// </summary>
    public bool Expand { get; private set; }
    

    public const int __ID__ = 1590484900;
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
        + "TargetAnimID:" + TargetAnimID + ","
        + "ChangeColorAnimID:" + ChangeColorAnimID + ","
        + "ChangeColorMat:" + ChangeColorMat + ","
        + "Expand:" + Expand + ","
        + "}";
    }
}
}
