/*
 * Holds one row of a pet rate table made of four ints (Id, Rate, BdCnt and JgCnt), which the
 * constructor reads from a ByteBuf. Resolve and TranslateText have empty bodies.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物种族值
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetRandAttrRateConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1517846456;


    /// <summary>
    /// All four values are ints read one after another, so the read order alone decides which value
    /// goes into which property. A swapped read gives wrong numbers without any error.
    /// </summary>
    public PetRandAttrRateConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); Rate = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); BdCnt = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); JgCnt = __var_0;}
    }

    public static PetRandAttrRateConfig DeserializePetRandAttrRateConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetRandAttrRateConfig(_buf);
    }

    /// <summary>
    /// ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 概率
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Rate { get; private set; }
    /// <summary>
    /// 比对属性个数
    ///  <br>导出: 导出</br>
    /// </summary>
    public int BdCnt { get; private set; }
    /// <summary>
    /// 进阶属性个数
    ///  <br>导出: 导出</br>
    /// </summary>
    public int JgCnt { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Prints the four fields in read order, each followed by a comma.
        return "{ "
        + "Id:" + Id + ","
        + "Rate:" + Rate + ","
        + "BdCnt:" + BdCnt + ","
        + "JgCnt:" + JgCnt + ","
        + "}";
    }
}
}
