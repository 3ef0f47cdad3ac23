/*
 * Reads one rune row from a Bright ByteBuf: four ints, two cfg.RuneInfo lists each preceded by its
 * own count field, and five single Award_s costs. The constructor reads strictly in sequence.
 * Resolve and TranslateText then visit both lists and all five costs, skipping nulls, so the
 * nested beans are handled only after the whole row is loaded.
 */
namespace cfg.Item {
public sealed class RuneConfig :  Bright.Config.BeanBase 
{
    public RuneConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Groupid = _buf.ReadInt();
        Quality = _buf.ReadInt();
        // MainRuneNum is stored as its own int and is not used when reading MainRune. The list
        // length comes from the size read in the next block, so the two numbers can differ.
        MainRuneNum = _buf.ReadInt();
        { int n7 = System.Math.Min(_buf.ReadSize(), _buf.Size);MainRune = new System.Collections.Generic.List<cfg.RuneInfo>(n7);for(var i7 = 0 ; i7 < n7 ; i7++) { cfg.RuneInfo _e7;  _e7 = cfg.RuneInfo.DeserializeRuneInfo(_buf); MainRune.Add(_e7);}}
        // SubRuneNum is likewise kept apart from the size the SubRune block reads for itself.
        SubRuneNum = _buf.ReadInt();
        { int n8 = System.Math.Min(_buf.ReadSize(), _buf.Size);SubRune = new System.Collections.Generic.List<cfg.RuneInfo>(n8);for(var i8 = 0 ; i8 < n8 ; i8++) { cfg.RuneInfo _e8;  _e8 = cfg.RuneInfo.DeserializeRuneInfo(_buf); SubRune.Add(_e8);}}
        // Each cost is one Award_s read directly, with no size prefix, in the order RemakeCost,
        // RemakegyCost, RemakexcCost, RemakesjCost, InlayCost.
        RemakeCost = Award_s.DeserializeAward_s(_buf);
        RemakegyCost = Award_s.DeserializeAward_s(_buf);
        RemakexcCost = Award_s.DeserializeAward_s(_buf);
        RemakesjCost = Award_s.DeserializeAward_s(_buf);
        InlayCost = Award_s.DeserializeAward_s(_buf);
    }

    public static cfg.Item.RuneConfig DeserializeRuneConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new cfg.Item.RuneConfig(_buf);
    }


    public int Id { get; }
    /// <summary>
    /// 属性表!!!重洗属性固定使用分组!!!备用分组
    /// </summary>
    public int Groupid { get; }
    /// <summary>
    /// 权重
    /// </summary>
    public int Quality { get; }
    /// <summary>
    /// 主属性数量
    /// </summary>
    public int MainRuneNum { get; }
    /// <summary>
    /// 主属性表
    /// </summary>
    public System.Collections.Generic.List<cfg.RuneInfo> MainRune { get; }
    /// <summary>
    /// 子属性数量
    /// </summary>
    public int SubRuneNum { get; }
    /// <summary>
    /// 子属性表
    /// </summary>
    public System.Collections.Generic.List<cfg.RuneInfo> SubRune { get; }
    /// <summary>
    /// 重造
    /// </summary>
    public Award_s RemakeCost { get; }
    /// <summary>
    /// 重造(备用)
    /// </summary>
    public Award_s RemakegyCost { get; }
    /// <summary>
    /// 重造(备用)
    /// </summary>
    public Award_s RemakexcCost { get; }
    /// <summary>
    /// 重造(备用)
    /// </summary>
    public Award_s RemakesjCost { get; }
    /// <summary>
    /// 化石镶嵌
    /// </summary>
    public Award_s InlayCost { get; }
   

    public const int __ID__ = 377868503;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        // Both lists are walked first and the five single costs after them, matching the order in
        // which they were read.
        foreach(var _e7 in MainRune) { _e7?.Resolve(_tables); }
        foreach(var _e8 in SubRune) { _e8?.Resolve(_tables); }
        RemakeCost?.Resolve(_tables);
        RemakegyCost?.Resolve(_tables);
        RemakexcCost?.Resolve(_tables);
        RemakesjCost?.Resolve(_tables);
        InlayCost?.Resolve(_tables);
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e7 in MainRune) { _e7?.TranslateText(translator); }
        foreach(var _e8 in SubRune) { _e8?.TranslateText(translator); }
        // The single costs get the translator one by one, each skipped if null, just as in
        // Resolve.
        RemakeCost?.TranslateText(translator);
        RemakegyCost?.TranslateText(translator);
        RemakexcCost?.TranslateText(translator);
        RemakesjCost?.TranslateText(translator);
        InlayCost?.TranslateText(translator);
    }

    public override string ToString()
    {
        // The single costs print through their own ToString; a null cost prints as nothing,
        // because C# string concatenation treats null as an empty string.
        return "{ "
        + "Id:" + Id + ","
        + "Groupid:" + Groupid + ","
        + "Quality:" + Quality + ","
        + "MainRuneNum:" + MainRuneNum + ","
        + "MainRune:" + Bright.Common.StringUtil.CollectionToString(MainRune) + ","
        + "SubRuneNum:" + SubRuneNum + ","
        + "SubRune:" + Bright.Common.StringUtil.CollectionToString(SubRune) + ","
        + "RemakeCost:" + RemakeCost + ","
        + "RemakegyCost:" + RemakegyCost + ","
        + "RemakexcCost:" + RemakexcCost + ","
        + "RemakesjCost:" + RemakesjCost + ","
        + "InlayCost:" + InlayCost + ","
        + "}";
    }
}
}
