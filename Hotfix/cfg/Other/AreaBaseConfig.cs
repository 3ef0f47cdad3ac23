/*
 * Reads one row of area settings from a ByteBuf, strictly in this order: an open level and its tip
 * string, an int map, an int, an int-to-double map, an int list, and a final int. Each collection
 * starts with a count that is capped at the buffer's Size before its loop runs. All fields are
 * plain values, so Resolve and TranslateText are empty. ToString prints the collections through
 * StringUtil.CollectionToString.
 */
namespace cfg.Other
{
/// <summary>
/// 职场基础
/// </summary>
public sealed class AreaBaseConfig : Bright.Config.BeanBase 
{
    public AreaBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        OpenLevel = _buf.ReadInt();
        OpenLevelTip = _buf.ReadString();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);JobMax = new System.Collections.Generic.Dictionary<int, int>(n * 3 / 2);for(var i = 0 ; i < n ; i++) { int _k; _k = _buf.ReadInt(); int _v; _v = _buf.ReadInt(); JobMax.Add(_k, _v); }}
        // This int is read between the two maps, so the JobMax map before it must consume exactly
        // count pairs of ints for this value to come out right.
        WorkTimeMax = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);TakeMoney = new System.Collections.Generic.Dictionary<int, double>(n * 3 / 2);for(var i = 0 ; i < n ; i++) { int _k; _k = _buf.ReadInt(); double _v; _v = _buf.ReadDouble(); TakeMoney.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Skills = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e; _e = _buf.ReadInt(); Skills.Add(_e);}}
        // This int is read last, after the Skills list; a Skills count of 0 leaves an empty list
        // and moves straight on to this read.
        Hour1sec = _buf.ReadInt();
    }

    public static AreaBaseConfig DeserializeAreaBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Other.AreaBaseConfig(_buf);
    }

    /// <summary>
    /// 开放等级
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    /// 开放等级不足提示
    /// </summary>
    public string OpenLevelTip { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> JobMax { get; private set; }
    /// <summary>
    /// 兼职上限。判断移动到TableConfig
    /// </summary>
    public int WorkTimeMax { get; private set; }
    /// <summary>
    /// The map values are doubles read with ReadDouble, unlike the int values of JobMax, so each
    /// entry here takes an int key plus a double.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, double> TakeMoney { get; private set; }
    /// <summary>
    /// 可以用的技能列表
    /// </summary>
    public System.Collections.Generic.List<int> Skills { get; private set; }
    public int Hour1sec { get; private set; }
    

    public const int __ID__ = 548736190;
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
        + "OpenLevel:" + OpenLevel + ","
        + "OpenLevelTip:" + OpenLevelTip + ","
        + "JobMax:" + Bright.Common.StringUtil.CollectionToString(JobMax) + ","
        + "WorkTimeMax:" + WorkTimeMax + ","
        + "TakeMoney:" + Bright.Common.StringUtil.CollectionToString(TakeMoney) + ","
        + "Skills:" + Bright.Common.StringUtil.CollectionToString(Skills) + ","
        + "Hour1sec:" + Hour1sec + ","
        + "}";
    }
}
}
