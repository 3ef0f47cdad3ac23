/*
 * Rune value record with an id and a minimum and maximum value, read from a ByteBuf. Resolve and
 * TranslateText are empty, and ToString prints all three fields.
 */
namespace cfg
{
    /// <summary>
    /// 本表为表RuneSupply和RuneAttribute提供具体数值，在判断玩家途中的具体数值的时候需要查询该表。
    /// </summary>
    public sealed class RuneInfo : Bright.Config.BeanBase
    {
        public RuneInfo(Bright.Serialization.ByteBuf _buf)
        {
            // Fields are read in the order Id, MinValue, MaxValue, which must match the serialized
            // layout.
            Id = _buf.ReadInt();
            MinValue = _buf.ReadInt();
            MaxValue = _buf.ReadInt();
        }

        public static RuneInfo DeserializeRuneInfo(Bright.Serialization.ByteBuf _buf)
        {
            return new cfg.RuneInfo(_buf);
        }

        /// <summary>
        /// 元素ID
        /// </summary>
        public int Id { get; }
        /// <summary>
        /// 最小数值
        /// </summary>
        public int MinValue { get; }
        /// <summary>
        /// 最大数值
        /// </summary>
        public int MaxValue { get; }

        public const int __ID__ = 885040936;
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
            + "MinValue:" + MinValue + ","
            + "MaxValue:" + MaxValue + ","
            + "}";
        }
    }
}
