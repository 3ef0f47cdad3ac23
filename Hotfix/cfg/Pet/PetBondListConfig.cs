/*
 * Holds one row of a pet bond table: a BondId, a List of pet ints, three int amounts (NeedPoint,
 * NeedLevel, CostNums) and an Attr map from string to double. The constructor reads all of these
 * from a ByteBuf in one fixed order, and the private setters keep code outside this class from
 * reassigning them. Resolve and TranslateText have empty bodies, and ToString prints every field,
 * with collections going through CollectionToString.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物契约列表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetBondListConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1338344531;


    /// <summary>
    /// The order is BondId, List, NeedPoint, NeedLevel, CostNums, Attr, and swapping any two reads
    /// shifts every later field. Each collection count is capped at the buffer's Size. The Attr map
    /// is presized to count*3/2, so 6 entries reserve 9 slots. A repeated attribute name throws
    /// from Dictionary.Add.
    /// </summary>
    public PetBondListConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); BondId = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);List = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); List.Add(__var_1);}}
        {int __var_1; __var_1 = _buf.ReadInt(); NeedPoint = __var_1;}
        {int __var_1; __var_1 = _buf.ReadInt(); NeedLevel = __var_1;}
        {int __var_1; __var_1 = _buf.ReadInt(); CostNums = __var_1;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Attr = new System.Collections.Generic.Dictionary<string, double>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {string __var_2; __var_2 = _buf.ReadString(); double __var_2v; __var_2v = _buf.ReadDouble();Attr.Add(__var_2, __var_2v);}}
    }

    public static PetBondListConfig DeserializePetBondListConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetBondListConfig(_buf);
    }

    /// <summary>
    /// 契约类型
    ///  <br>导出: 导出</br>
    /// </summary>
    public int BondId { get; private set; }
    /// <summary>
    /// 宠物列表
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.List<int> List { get; private set; }
    /// <summary>
    /// 消耗契约值
    ///  <br>导出: 导出</br>
    /// </summary>
    public int NeedPoint { get; private set; }
    /// <summary>
    /// 需要宠物等级
    ///  <br>导出: 导出</br>
    /// </summary>
    public int NeedLevel { get; private set; }
    /// <summary>
    /// 每日增加契约值数量
    ///  <br>导出: 导出</br>
    /// </summary>
    public int CostNums { get; private set; }
    /// <summary>
    /// Map类型:属性对应值
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> Attr { get; private set; }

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
        + "BondId:" + BondId + ","
        + "List:" + Bright.Common.StringUtil.CollectionToString(List) + ","
        + "NeedPoint:" + NeedPoint + ","
        + "NeedLevel:" + NeedLevel + ","
        + "CostNums:" + CostNums + ","
        + "Attr:" + Bright.Common.StringUtil.CollectionToString(Attr) + ","
        + "}";
    }
}
}
