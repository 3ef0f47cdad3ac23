/*
 * Holds one row of tech-area display parameters decoded from a Bright ByteBuf. The row is a name
 * string followed by 33 ints covering ids, sequence, map and floor, two corner coordinates, a draw
 * order, a failure rate, ten item ids, ten item probabilities and a needed item. The constructor
 * reads the fields strictly in declaration order, and ToString prints them in the same order. No
 * field is linked to another table or translated, so Resolve and TranslateText do nothing.
 */
namespace cfg.Skill
{
    /// <summary>
    /// TechArea怎么显示的参数
    /// </summary>
    public sealed class TechAreaConfig : Bright.Config.BeanBase 
    {
        /// <summary>
        /// This is the same value that GetTypeId returns, exposed as a public constant so it can be
        /// compared without an instance.
        /// </summary>
        public const int __ID__ = 1074757346;
        public override int GetTypeId() => __ID__;

        /// <summary>
        /// Only TECHAREANAME is a string, and it comes first. Everything after it is a 32-bit int,
        /// so reordering or retyping a single read shifts every field that follows.
        /// </summary>
        public  TechAreaConfig(Bright.Serialization.ByteBuf _buf) 
        {
            TECHAREANAME = _buf.ReadString();
            TECHAREAID = _buf.ReadInt();
            TECHAREASKILLID = _buf.ReadInt();
            TECHAREACFGID = _buf.ReadInt();
            TECHAREASEQNO = _buf.ReadInt();
            TECHAREAMAPID = _buf.ReadInt();
            TECHAREAFLOOR = _buf.ReadInt();
            // The area is stored as two corner points, FROMX and FROMY and then TOX and TOY. No
            // ordering between the corners, such as FROM being less than TO, is checked here.
            TECHAREAFROMX = _buf.ReadInt();
            TECHAREAFROMY = _buf.ReadInt();
            TECHAREATOX = _buf.ReadInt();
            TECHAREATOY = _buf.ReadInt();
            // The draw order is stored as read, without clamping or validation.
            TECHAREAZORDER = _buf.ReadInt();
            // The failure rate is kept as a raw int, and no scale or range check is applied on
            // load.
            TECHAREAFAILEDPROB = _buf.ReadInt();
            // All ten item ids are read as one block before the ten probabilities, so the layout
            // is ids 1 to 10 and then probabilities 1 to 10, not id and probability pairs. ITEMIDk
            // and ITEMPROBk correspond only by their number.
            TECHAREAITEMID1 = _buf.ReadInt();
            TECHAREAITEMID2 = _buf.ReadInt();
            TECHAREAITEMID3 = _buf.ReadInt();
            TECHAREAITEMID4 = _buf.ReadInt();
            TECHAREAITEMID5 = _buf.ReadInt();
            TECHAREAITEMID6 = _buf.ReadInt();
            TECHAREAITEMID7 = _buf.ReadInt();
            TECHAREAITEMID8 = _buf.ReadInt();
            TECHAREAITEMID9 = _buf.ReadInt();
            TECHAREAITEMID10 = _buf.ReadInt();
            // The probabilities are kept exactly as read, with no check that they stay in a range
            // or add up to any total.
            TECHAREAITEMPROB1 = _buf.ReadInt();
            TECHAREAITEMPROB2 = _buf.ReadInt();
            TECHAREAITEMPROB3 = _buf.ReadInt();
            TECHAREAITEMPROB4 = _buf.ReadInt();
            TECHAREAITEMPROB5 = _buf.ReadInt();
            TECHAREAITEMPROB6 = _buf.ReadInt();
            TECHAREAITEMPROB7 = _buf.ReadInt();
            TECHAREAITEMPROB8 = _buf.ReadInt();
            TECHAREAITEMPROB9 = _buf.ReadInt();
            TECHAREAITEMPROB10 = _buf.ReadInt();
            // This is the last field of the row, so the next read from the buffer belongs to
            // whatever follows this row.
            TECHAREANEEDITEM = _buf.ReadInt();
        }

        /// <summary>
        /// Forwards to the constructor, consuming exactly one row's worth of fields, a string
        /// followed by 33 ints.
        /// </summary>
        public static TechAreaConfig DeserializeTechAreaConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new Skill.TechAreaConfig(_buf);
        }

        /// <summary>
        /// 用于说明
        /// </summary>
        public string TECHAREANAME { get; private set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int TECHAREAID { get; private set; }
        public int TECHAREASKILLID { get; private set; }
        public int TECHAREACFGID { get; private set; }
        /// <summary>
        /// 顺序
        /// </summary>
        public int TECHAREASEQNO { get; private set; }
        /// <summary>
        /// 地图编号
        /// </summary>
        public int TECHAREAMAPID { get; private set; }
        /// <summary>
        /// 地图层
        /// </summary>
        public int TECHAREAFLOOR { get; private set; }
        /// <summary>
        /// 首座标
        /// </summary>
        public int TECHAREAFROMX { get; private set; }
        /// <summary>
        /// 首座标
        /// </summary>
        public int TECHAREAFROMY { get; private set; }
        /// <summary>
        /// 末座标
        /// </summary>
        public int TECHAREATOX { get; private set; }
        /// <summary>
        /// 末座标
        /// </summary>
        public int TECHAREATOY { get; private set; }
        /// <summary>
        /// 播放次序
        /// </summary>
        public int TECHAREAZORDER { get; private set; }
        /// <summary>
        /// 失败率
        /// </summary>
        public int TECHAREAFAILEDPROB { get; private set; }
        /// <summary>
        /// 获得物品 1
        /// </summary>
        public int TECHAREAITEMID1 { get; private set; }
        /// <summary>
        /// 获得物品 2
        /// </summary>
        public int TECHAREAITEMID2 { get; private set; }
        /// <summary>
        /// 获得物品 3
        /// </summary>
        public int TECHAREAITEMID3 { get; private set; }
        /// <summary>
        /// 获得物品 4
        /// </summary>
        public int TECHAREAITEMID4 { get; private set; }
        /// <summary>
        /// 获得物品 5
        /// </summary>
        public int TECHAREAITEMID5 { get; private set; }
        /// <summary>
        /// 获得物品 6
        /// </summary>
        public int TECHAREAITEMID6 { get; private set; }
        /// <summary>
        /// 获得物品 7
        /// </summary>
        public int TECHAREAITEMID7 { get; private set; }
        /// <summary>
        /// 获得物品 8
        /// </summary>
        public int TECHAREAITEMID8 { get; private set; }
        /// <summary>
        /// 获得物品 9
        /// </summary>
        public int TECHAREAITEMID9 { get; private set; }
        /// <summary>
        /// 获得物品 10
        /// </summary>
        public int TECHAREAITEMID10 { get; private set; }
        /// <summary>
        /// 1机率
        /// </summary>
        public int TECHAREAITEMPROB1 { get; private set; }
        /// <summary>
        /// 2机率
        /// </summary>
        public int TECHAREAITEMPROB2 { get; private set; }
        /// <summary>
        /// 3机率
        /// </summary>
        public int TECHAREAITEMPROB3 { get; private set; }
        /// <summary>
        /// 4机率
        /// </summary>
        public int TECHAREAITEMPROB4 { get; private set; }
        /// <summary>
        /// 5机率
        /// </summary>
        public int TECHAREAITEMPROB5 { get; private set; }
        /// <summary>
        /// 6机率
        /// </summary>
        public int TECHAREAITEMPROB6 { get; private set; }
        /// <summary>
        /// 7机率
        /// </summary>
        public int TECHAREAITEMPROB7 { get; private set; }
        /// <summary>
        /// 8机率
        /// </summary>
        public int TECHAREAITEMPROB8 { get; private set; }
        /// <summary>
        /// 9机率
        /// </summary>
        public int TECHAREAITEMPROB9 { get; private set; }
        /// <summary>
        /// 10机率
        /// </summary>
        public int TECHAREAITEMPROB10 { get; private set; }
        public int TECHAREANEEDITEM { get; private set; }
     
        /// <summary>
        /// Empty, so ids such as TECHAREAITEMID1 and TECHAREASKILLID stay plain numbers with no
        /// lookup into _tables.
        /// </summary>
        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
        }

        /// <summary>
        /// Empty, so TECHAREANAME is kept untranslated.
        /// </summary>
        public void TranslateText(System.Func<string, string, string> translator)
        {
        }

        public override string ToString()
        {
            // Emits each field as Name:value followed by a comma, in constructor read order, for
            // example "{ TECHAREANAME:x,TECHAREAID:5,...,TECHAREANEEDITEM:0,}".
            return "{ "
            + "TECHAREANAME:" + TECHAREANAME + ","
            + "TECHAREAID:" + TECHAREAID + ","
            + "TECHAREASKILLID:" + TECHAREASKILLID + ","
            + "TECHAREACFGID:" + TECHAREACFGID + ","
            + "TECHAREASEQNO:" + TECHAREASEQNO + ","
            + "TECHAREAMAPID:" + TECHAREAMAPID + ","
            + "TECHAREAFLOOR:" + TECHAREAFLOOR + ","
            + "TECHAREAFROMX:" + TECHAREAFROMX + ","
            + "TECHAREAFROMY:" + TECHAREAFROMY + ","
            + "TECHAREATOX:" + TECHAREATOX + ","
            + "TECHAREATOY:" + TECHAREATOY + ","
            + "TECHAREAZORDER:" + TECHAREAZORDER + ","
            + "TECHAREAFAILEDPROB:" + TECHAREAFAILEDPROB + ","
            + "TECHAREAITEMID1:" + TECHAREAITEMID1 + ","
            + "TECHAREAITEMID2:" + TECHAREAITEMID2 + ","
            + "TECHAREAITEMID3:" + TECHAREAITEMID3 + ","
            + "TECHAREAITEMID4:" + TECHAREAITEMID4 + ","
            + "TECHAREAITEMID5:" + TECHAREAITEMID5 + ","
            + "TECHAREAITEMID6:" + TECHAREAITEMID6 + ","
            + "TECHAREAITEMID7:" + TECHAREAITEMID7 + ","
            + "TECHAREAITEMID8:" + TECHAREAITEMID8 + ","
            + "TECHAREAITEMID9:" + TECHAREAITEMID9 + ","
            + "TECHAREAITEMID10:" + TECHAREAITEMID10 + ","
            + "TECHAREAITEMPROB1:" + TECHAREAITEMPROB1 + ","
            + "TECHAREAITEMPROB2:" + TECHAREAITEMPROB2 + ","
            + "TECHAREAITEMPROB3:" + TECHAREAITEMPROB3 + ","
            + "TECHAREAITEMPROB4:" + TECHAREAITEMPROB4 + ","
            + "TECHAREAITEMPROB5:" + TECHAREAITEMPROB5 + ","
            + "TECHAREAITEMPROB6:" + TECHAREAITEMPROB6 + ","
            + "TECHAREAITEMPROB7:" + TECHAREAITEMPROB7 + ","
            + "TECHAREAITEMPROB8:" + TECHAREAITEMPROB8 + ","
            + "TECHAREAITEMPROB9:" + TECHAREAITEMPROB9 + ","
            + "TECHAREAITEMPROB10:" + TECHAREAITEMPROB10 + ","
            + "TECHAREANEEDITEM:" + TECHAREANEEDITEM + ","
            + "}";
        }
    }

}
