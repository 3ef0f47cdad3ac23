/*
 * Holds the pet attribute unlock settings as two ints, UnlockItem and UnlockLevel, read from a
 * ByteBuf by the constructor. Unlike most row types here, it has no Id.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物属性解锁条件表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetPotentialBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -236872063;


    /// <summary>
    /// UnlockItem is read first and UnlockLevel second. Both are plain ints, so swapping the reads
    /// would silently swap the values rather than fail.
    /// </summary>
    public PetPotentialBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); UnlockItem = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); UnlockLevel = __var_0;}
    }

    public static PetPotentialBaseConfig DeserializePetPotentialBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetPotentialBaseConfig(_buf);
    }

    /// <summary>
    /// 解锁道具
    ///  <br>导出: 导出</br>
    /// </summary>
    public int UnlockItem { get; private set; }
    /// <summary>
    /// 学习等级
    ///  <br>导出: 导出</br>
    /// </summary>
    public int UnlockLevel { get; private set; }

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
        + "UnlockItem:" + UnlockItem + ","
        + "UnlockLevel:" + UnlockLevel + ","
        + "}";
    }
}
}
