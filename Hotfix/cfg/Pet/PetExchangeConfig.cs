/*
 * Holds one row of a pet exchange table: an Id, three int-to-int maps (Cost, PetWgt, GearWgt) and
 * a GearStr string. The constructor reads them from a ByteBuf in that order, and Deserialize only
 * calls it. Resolve and TranslateText have empty bodies, so this class links none of these ids to
 * other tables.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物兑换配置表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetExchangeConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1312533237;


    /// <summary>
    /// Each map is stored as a count, capped at the buffer's Size, followed by that many int
    /// key/value pairs, and is presized to count*3/2, so 2 pairs reserve 3 slots. A key repeated
    /// inside one map throws from Dictionary.Add, while the same key in two different maps causes
    /// no error. GearStr is read last, after all three maps.
    /// </summary>
    public PetExchangeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); Id = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Cost = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); int __var_1v; __var_1v = _buf.ReadInt();Cost.Add(__var_1, __var_1v);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);PetWgt = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {int __var_2; __var_2 = _buf.ReadInt(); int __var_2v; __var_2v = _buf.ReadInt();PetWgt.Add(__var_2, __var_2v);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);GearWgt = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); int __var_1v; __var_1v = _buf.ReadInt();GearWgt.Add(__var_1, __var_1v);}}
        {string __var_1; __var_1 = _buf.ReadString(); GearStr = __var_1;}
    }

    public static PetExchangeConfig DeserializePetExchangeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetExchangeConfig(_buf);
    }

    /// <summary>
    /// 兑换ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int Id { get; private set; }
    /// <summary>
    /// 消耗道具/金币
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> Cost { get; private set; }
    /// <summary>
    /// 宠物权重
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> PetWgt { get; private set; }
    /// <summary>
    /// 特防装备【特骨】
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> GearWgt { get; private set; }
    /// <summary>
    /// 装备类型
    ///  <br>导出: 导出</br>
    /// </summary>
    public string GearStr { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // All three maps go through CollectionToString, and every field ends with a comma.
        return "{ "
        + "Id:" + Id + ","
        + "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
        + "PetWgt:" + Bright.Common.StringUtil.CollectionToString(PetWgt) + ","
        + "GearWgt:" + Bright.Common.StringUtil.CollectionToString(GearWgt) + ","
        + "GearStr:" + GearStr + ","
        + "}";
    }
}
}
