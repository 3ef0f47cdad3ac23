/*
 * Holds the base settings for the monster tower: NPC, description, daily attempt count, three
 * costs, an exit position list, several text fields, an AttrCycle value, a copy name and a list of
 * difficulty names. The constructor reads these from a ByteBuf in a fixed order, and the static
 * Deserialize method wraps it. Resolve and TranslateText are empty, so none of the strings here
 * reach a translator. ToString lists every field.
 */
namespace cfg.Activity
{
public sealed class MonsterTowerBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1878303775;
    public override int GetTypeId() => __ID__;

    public MonsterTowerBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Values are read in statement order with no field tags, so inserting or moving a read
        // shifts every later field.
        NpcId = _buf.ReadInt();
        Desc = _buf.ReadString();
        DayTimes = _buf.ReadInt();
        GoldCost = _buf.ReadInt();
        CrystalCost = _buf.ReadInt();
        VipCardCost = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);QuitPos = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); QuitPos.Add(_e);}}
        // QuitPos, read just above, takes a count capped at _buf.Size by Math.Min, then that many
        // ints. Its length is whatever the data gives.
        PmdStr = _buf.ReadString();
        MailTitle = _buf.ReadString();
        MailContent = _buf.ReadString();
        // AttrCycle is kept as a bare int. Resolve does not look it up, so no referenced object is
        // attached to this bean.
        AttrCycle = _buf.ReadInt();
        // DiffName, which follows, is a capped count of strings and ends the record.
        EctypeName = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);DiffName = new System.Collections.Generic.List<string>(n);for(var i = 0 ; i < n ; i++) { string _e;  _e = _buf.ReadString(); DiffName.Add(_e);}}
    }

    /// <summary>
    /// Returns a new instance built by the constructor from the buffer's current position.
    /// </summary>
    public static MonsterTowerBaseConfig DeserializeMonsterTowerBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.MonsterTowerBaseConfig(_buf);
    }

    public int NpcId { get; private set; }
    public string Desc { get; private set; }
    /// <summary>
    /// 每日次数
    /// </summary>
    public int DayTimes { get; private set; }
    /// <summary>
    /// 黄金消耗
    /// </summary>
    public int GoldCost { get; private set; }
    /// <summary>
    /// 水晶消耗
    /// </summary>
    public int CrystalCost { get; private set; }
    /// <summary>
    /// VIP卡消耗
    /// </summary>
    public int VipCardCost { get; private set; }
    /// <summary>
    /// 退出地图坐标
    /// </summary>
    public System.Collections.Generic.List<int> QuitPos { get; private set; }
    /// <summary>
    /// 跑马灯
    /// </summary>
    public string PmdStr { get; private set; }
    /// <summary>
    /// 邮件标题
    /// </summary>
    public string MailTitle { get; private set; }
    /// <summary>
    /// 邮件正文
    /// </summary>
    public string MailContent { get; private set; }
    /// <summary>
    /// 周期属性
    /// </summary>
    public int AttrCycle { get; private set; }
    /// <summary>
    /// 副本
    /// </summary>
    public string EctypeName { get; private set; }
    /// <summary>
    /// 塔的难度
    /// </summary>
    public System.Collections.Generic.List<string> DiffName { get; private set; }

    /// <summary>
    /// Empty because every field is an int, a string or a list of those. Nothing needs resolving,
    /// and Desc, MailTitle and MailContent are left as read.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Every field, including the last, is followed by a comma before the closing brace. QuitPos
    /// and DiffName go through CollectionToString.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "NpcId:" + NpcId + ","
        + "Desc:" + Desc + ","
        + "DayTimes:" + DayTimes + ","
        + "GoldCost:" + GoldCost + ","
        + "CrystalCost:" + CrystalCost + ","
        + "VipCardCost:" + VipCardCost + ","
        + "QuitPos:" + Bright.Common.StringUtil.CollectionToString(QuitPos) + ","
        + "PmdStr:" + PmdStr + ","
        + "MailTitle:" + MailTitle + ","
        + "MailContent:" + MailContent + ","
        + "AttrCycle:" + AttrCycle + ","
        + "EctypeName:" + EctypeName + ","
        + "DiffName:" + Bright.Common.StringUtil.CollectionToString(DiffName) + ","
        + "}";
    }
}
}
