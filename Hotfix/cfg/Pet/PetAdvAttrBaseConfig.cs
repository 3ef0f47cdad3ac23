/*
 * Holds the pet advancement base settings: a MaxHave int and a RareUpgrade list of ints, both read
 * from a ByteBuf by the constructor. Unlike most row types here, it has no Id field.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物进阶基础表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetAdvAttrBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1003204647;


    /// <summary>
    /// MaxHave is read first. RareUpgrade follows as a count, capped at the buffer's Size, and then
    /// that many ints. A count of 0 leaves an empty list, not null, so callers can enumerate it
    /// without a null check.
    /// </summary>
    public PetAdvAttrBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); MaxHave = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);RareUpgrade = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); RareUpgrade.Add(__var_1);}}
    }

    public static PetAdvAttrBaseConfig DeserializePetAdvAttrBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetAdvAttrBaseConfig(_buf);
    }

    /// <summary>
    /// 每种性格能力值上限
    ///  <br>导出: 导出</br>
    /// </summary>
    public int MaxHave { get; private set; }
    /// <summary>
    /// 品质升级概率列表
    /// </summary>
    public System.Collections.Generic.List<int> RareUpgrade { get; private set; }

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
        + "MaxHave:" + MaxHave + ","
        + "RareUpgrade:" + Bright.Common.StringUtil.CollectionToString(RareUpgrade) + ","
        + "}";
    }
}
}
