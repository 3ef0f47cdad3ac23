/*
 * Holds one row of a pet mutation bonus table: an Id and a Helo int, which the constructor reads
 * in that order from a ByteBuf.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物变异加成表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetMutationHeloConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 897022427;


    public PetMutationHeloConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Helo = __var_0;}
    }

    public static PetMutationHeloConfig DeserializePetMutationHeloConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetMutationHeloConfig(_buf);
    }

    /// <summary>
    /// 容灵
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 加成
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Helo { get; private set; }

    public override int GetTypeId() => __ID__;


    /// <summary>
    /// The body is empty, so calling it has no effect on either field.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints both fields, so Id 1 and Helo 20 give "{ Id:1,Helo:20,}".
        return "{ "
        + "Id:" + Id + ","
        + "Helo:" + Helo + ","
        + "}";
    }
}
}
