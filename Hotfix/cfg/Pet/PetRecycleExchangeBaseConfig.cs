/*
 * Holds the pet recycle and exchange settings: five ints (an NPC index, an exp item id, an exp
 * amount and two rates), two maps keyed by int, and an NpcPos list of ints. The constructor reads
 * them all from a ByteBuf in one pass, and Deserialize only wraps it. There is no Id property.
 * Resolve and TranslateText have empty bodies, so this class does not translate the template
 * strings in PetShopHashName.
 */
namespace cfg.Pet
{
/// <summary>
/// 表格:宠物回收兑换表
///  由 Luban 自动生成，请勿手动修改
/// </summary>
public sealed class PetRecycleExchangeBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1636745671;


    /// <summary>
    /// The five ints come first, in declared order, followed by PetBondItemHash (int to int),
    /// PetShopHashName (int to string) and NpcPos. Each collection is a count, capped at the
    /// buffer's Size, followed by its entries. Maps are presized to count*3/2 with integer
    /// division, so 3 entries reserve 4 slots. A repeated key in either map makes Dictionary.Add
    /// throw, which stops the whole object from being built.
    /// </summary>
    public PetRecycleExchangeBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int __var_0; __var_0 = _buf.ReadInt(); RecycleExchangeNpcIndex = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); PetExpItemId = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); PetExpNumber = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); RecyclePetExpRate = __var_0;}
        {int __var_0; __var_0 = _buf.ReadInt(); RecyclePetBondRate = __var_0;}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);PetBondItemHash = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); int __var_1v; __var_1v = _buf.ReadInt();PetBondItemHash.Add(__var_1, __var_1v);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);PetShopHashName = new System.Collections.Generic.Dictionary<int, string>(n * 3 / 2);for(var i = 0 ; i < n ; i++) {int __var_2; __var_2 = _buf.ReadInt(); string __var_2v; __var_2v = _buf.ReadString();PetShopHashName.Add(__var_2, __var_2v);}}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);NpcPos = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) {int __var_1; __var_1 = _buf.ReadInt(); NpcPos.Add(__var_1);}}
    }

    /// <summary>
    /// Only wraps the constructor and adds no checks of its own.
    /// </summary>
    public static PetRecycleExchangeBaseConfig DeserializePetRecycleExchangeBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Pet.PetRecycleExchangeBaseConfig(_buf);
    }

    /// <summary>
    /// 回收交易NPC索引
    ///  <br>导出: 导出</br>
    /// </summary>
    public int RecycleExchangeNpcIndex { get; private set; }
    /// <summary>
    /// 器灵经验道具ID
    ///  <br>导出: 导出</br>
    /// </summary>
    public int PetExpItemId { get; private set; }
    /// <summary>
    /// 器灵经验数量 1000基本
    ///  <br>导出: 导出</br>
    /// </summary>
    public int PetExpNumber { get; private set; }
    /// <summary>
    /// 器灵消失返还器灵经验百分比 x/100（0 表示不返还）
    ///  <br>导出: 导出</br>
    /// </summary>
    public int RecyclePetExpRate { get; private set; }
    /// <summary>
    /// 器灵消失返还器灵契约 x/100（0 表示不返还）
    ///  <br>导出: 导出</br>
    /// </summary>
    public int RecyclePetBondRate { get; private set; }
    /// <summary>
    /// key:你要买的器灵契约，Value兑换的道具所有配置的器灵契约道具
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> PetBondItemHash { get; private set; }
    /// <summary>
    /// key:对应器灵契约道具，Value:兑换提示模板
    /// </summary>
    public System.Collections.Generic.Dictionary<int, string> PetShopHashName { get; private set; }
    /// <summary>
    /// 器灵回收位置
    ///  <br>导出: 导出</br>
    /// </summary>
    public System.Collections.Generic.List<int> NpcPos { get; private set; }

    public override int GetTypeId() => __ID__;


    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // The two rate fields print as the raw integers stored, since this class does no division
        // by 100. Both maps and the list go through CollectionToString.
        return "{ "
        + "RecycleExchangeNpcIndex:" + RecycleExchangeNpcIndex + ","
        + "PetExpItemId:" + PetExpItemId + ","
        + "PetExpNumber:" + PetExpNumber + ","
        + "RecyclePetExpRate:" + RecyclePetExpRate + ","
        + "RecyclePetBondRate:" + RecyclePetBondRate + ","
        + "PetBondItemHash:" + Bright.Common.StringUtil.CollectionToString(PetBondItemHash) + ","
        + "PetShopHashName:" + Bright.Common.StringUtil.CollectionToString(PetShopHashName) + ","
        + "NpcPos:" + Bright.Common.StringUtil.CollectionToString(NpcPos) + ","
        + "}";
    }
}
}
