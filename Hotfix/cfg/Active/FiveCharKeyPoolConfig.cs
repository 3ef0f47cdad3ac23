/*
 * Reads an Id, a GuaraCount and an int-to-int map PoolList from a ByteBuf. The map is read as a
 * size prefix capped by _buf.Size, followed by a key int and a value int for each entry. No member
 * holds a nested bean, so Resolve and TranslateText are empty.
 */
namespace cfg.Active {
public sealed class FiveCharKeyPoolConfig :  Bright.Config.BeanBase
{
    public FiveCharKeyPoolConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        // GuaraCount is the last scalar. The map that follows uses capacity n0 * 3 / 2, so 10
        // entries reserve 15 slots, and a duplicate key throws from Dictionary.Add.
        GuaraCount = _buf.ReadInt();
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);PoolList = new System.Collections.Generic.Dictionary<int, int>(n0 * 3 / 2);for(var i0 = 0 ; i0 < n0 ; i0++) { int _k0;  _k0 = _buf.ReadInt(); int _v0;  _v0 = _buf.ReadInt(); PoolList.Add(_k0, _v0);}}
    }

    public static FiveCharKeyPoolConfig DeserializeFiveCharKeyPoolConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Active.FiveCharKeyPoolConfig(_buf);
    }

    ///  id 
    public int Id { get; private set; }
    ///  保底 
    public int GuaraCount { get; private set; }
    ///  奖池Id,权重 
    public System.Collections.Generic.Dictionary<int, int> PoolList { get; private set; }
    public const int __ID__ = -460779251;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // PoolList is printed through CollectionToString, after the two ints.
        return "{ "
        + "Id:" + Id + ","
        + "GuaraCount:" + GuaraCount + ","
        + "PoolList:" + Bright.Common.StringUtil.CollectionToString(PoolList) + ","
        + "}";
    }
}
}
