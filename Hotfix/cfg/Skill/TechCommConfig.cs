/*
 * Holds one awakened-skill row decoded from a Bright ByteBuf: four strings first, then fourteen
 * ints covering cooldown, id, level requirement, cost and training values. The constructor fixes
 * that order and ToString prints the fields in it. Resolve and TranslateText are empty, so nothing
 * on the row is linked to other tables or translated.
 */
namespace cfg.Skill
{
    /// <summary>
    /// 觉醒技能
    /// </summary>
    public sealed class TechCommConfig : Bright.Config.BeanBase 
    {
        public const int __ID__ = 631849505;
        public override int GetTypeId() => __ID__;

        public  TechCommConfig(Bright.Serialization.ByteBuf _buf) 
        {
            // The four string reads come first and in this order, and the ints start only after
            // TECHOPTION. Inserting a string field anywhere else would shift every int that
            // follows it.
            TECHNAME = _buf.ReadString();
            TECHBATTLEINITFUNCNAME = _buf.ReadString();
            TECHFUNCNAME = _buf.ReadString();
            TECHOPTION = _buf.ReadString();
            // TRUNCD is the first int and is read before TECHID, so the id sits sixth in the row
            // rather than first.
            TRUNCD = _buf.ReadInt();
            TECHID = _buf.ReadInt();
            // TECHCOMMENT is read as an int like the fields around it, so it holds a number, not
            // text.
            TECHCOMMENT = _buf.ReadInt();
            TECHSKILLID = _buf.ReadInt();
            TECHNECESSARYLV = _buf.ReadInt();
            TECHFIELD = _buf.ReadInt();
            TECHTARGET = _buf.ReadInt();
            TECHCOST = _buf.ReadInt();
            TECHDRESSAGE = _buf.ReadInt();
            TECHFORCEPOINT = _buf.ReadInt();
            TECHREMAIN = _buf.ReadInt();
            // The two recipe ids and the target level are the final three ints, read in this
            // order.
            TECHREMEMBERRECIPE1 = _buf.ReadInt();
            TECHREMEMBERRECIPE2 = _buf.ReadInt();
            TECHREMEMBERLEVEL = _buf.ReadInt();
        }

        /// <summary>
        /// Forwards to the constructor; each call consumes one full row from the buffer.
        /// </summary>
        public static TechCommConfig DeserializeTechCommConfig(Bright.Serialization.ByteBuf _buf)
        {
            return new Skill.TechCommConfig(_buf);
        }

        /// <summary>
        /// //用于说明
        /// </summary>
        public string TECHNAME { get; private set; }
        /// <summary>
        /// 类型#C//战斗中对技能内容的修改
        /// </summary>
        public string TECHBATTLEINITFUNCNAME { get; private set; }
        /// <summary>
        /// 类型#C//技能功能
        /// </summary>
        public string TECHFUNCNAME { get; private set; }
        /// <summary>
        /// 类型#C//技能其他附加选项
        /// </summary>
        public string TECHOPTION { get; private set; }
        /// <summary>
        /// 冷却时间
        /// </summary>
        public int TRUNCD { get; private set; }
        /// <summary>
        /// ID
        /// </summary>
        public int TECHID { get; private set; }
        /// <summary>
        /// 注释
        /// </summary>
        public int TECHCOMMENT { get; private set; }
        /// <summary>
        /// 技能运算
        /// </summary>
        public int TECHSKILLID { get; private set; }
        /// <summary>
        /// 技能共享PP设置使用@ 表示特技必须拥有的等级段
        /// </summary>
        public int TECHNECESSARYLV { get; private set; }
        /// <summary>
        /// 技能种类
        /// </summary>
        public int TECHFIELD { get; private set; }
        /// <summary>
        /// 技能目标
        /// </summary>
        public int TECHTARGET { get; private set; }
        /// <summary>
        /// 技能消耗
        /// </summary>
        public int TECHCOST { get; private set; }
        /// <summary>
        /// 修练岛熟练度
        /// </summary>
        public int TECHDRESSAGE { get; private set; }
        /// <summary>
        /// 师门技能点数
        /// </summary>
        public int TECHFORCEPOINT { get; private set; }
        /// <summary>
        /// 阅历点数--开启技能
        /// </summary>
        public int TECHREMAIN { get; private set; }
        /// <summary>
        /// 修习使用方剂1
        /// </summary>
        public int TECHREMEMBERRECIPE1 { get; private set; }
        /// <summary>
        /// 修习使用方剂2
        /// </summary>
        public int TECHREMEMBERRECIPE2 { get; private set; }
        /// <summary>
        /// 修习使用方剂至指定等级
        /// </summary>
        public int TECHREMEMBERLEVEL { get; private set; }
     
        /// <summary>
        /// Empty, so the recipe and skill ids stay as plain ints with no lookup into _tables.
        /// </summary>
        public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
        {
        }

        /// <summary>
        /// Empty, so the four string fields are returned exactly as read.
        /// </summary>
        public void TranslateText(System.Func<string, string, string> translator)
        {
        }

        public override string ToString()
        {
            // Prints the fields in read order as Name:value pairs, each followed by a comma. A
            // null string concatenates as empty text.
            return "{ "
            + "TECHNAME:" + TECHNAME + ","
            + "TECHBATTLEINITFUNCNAME:" + TECHBATTLEINITFUNCNAME + ","
            + "TECHFUNCNAME:" + TECHFUNCNAME + ","
            + "TECHOPTION:" + TECHOPTION + ","
            + "TRUNCD:" + TRUNCD + ","
            + "TECHID:" + TECHID + ","
            + "TECHCOMMENT:" + TECHCOMMENT + ","
            + "TECHSKILLID:" + TECHSKILLID + ","
            + "TECHNECESSARYLV:" + TECHNECESSARYLV + ","
            + "TECHFIELD:" + TECHFIELD + ","
            + "TECHTARGET:" + TECHTARGET + ","
            + "TECHCOST:" + TECHCOST + ","
            + "TECHDRESSAGE:" + TECHDRESSAGE + ","
            + "TECHFORCEPOINT:" + TECHFORCEPOINT + ","
            + "TECHREMAIN:" + TECHREMAIN + ","
            + "TECHREMEMBERRECIPE1:" + TECHREMEMBERRECIPE1 + ","
            + "TECHREMEMBERRECIPE2:" + TECHREMEMBERRECIPE2 + ","
            + "TECHREMEMBERLEVEL:" + TECHREMEMBERLEVEL + ","
            + "}";
        }
    }

}
