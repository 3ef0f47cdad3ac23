/*
 * Defines configuration records that each rebuild themselves by reading fields in a fixed order
 * from a Bright ByteBuf, a table that indexes AccessoryConfig rows by SprNo, and a set of enums,
 * constants and small structs. Data moves one way: a ByteBuf goes to a static Deserialize method
 * or a constructor. Each list or map is sized from a length prefix and filled element by element,
 * and the finished object exposes properties with private setters. After construction, Resolve
 * passes a shared table dictionary to any nested Award_s entries, and TranslateText passes them a
 * translator callback; records with no nested entries leave both methods empty.
 */
using cfg.Active;
using cfg.Acessory;
using System;
using System.Collections.Generic;

namespace cfg.Active {

/// <summary>
/// Holds one record made of three reward lists, two frame ids, a string-to-int map, a speed value,
/// an int item list, five boolean switches, two strings and an opening cost. Properties cannot be
/// reassigned from outside after the constructor sets them, but the List and Dictionary instances
/// they return can still be modified by whoever holds them.
/// </summary>
public sealed class VipCardConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Fixed type number that GetTypeId returns. As a const it is copied into every piece of code
    /// that references it, so changing it requires rebuilding those callers.
    /// </summary>
    public const int __ID__ = 1901632903;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Reads fields strictly in the order the stream was written. Each list or map starts with a
    /// ReadSize count, which Math.Min caps at _buf.Size, and is then filled one element at a time.
    /// Swapping two reads shifts every later read onto the wrong bytes. Example: a stored DayGet
    /// count of 3 with _buf.Size of 200 gives n0 = 3, so three DeserializeAward_s calls run before
    /// MonthGet's count is read.
    /// </summary>
    public VipCardConfig(Bright.Serialization.ByteBuf _buf) 
    {
        {int n0 = System.Math.Min(_buf.ReadSize(), _buf.Size);DayGet = new System.Collections.Generic.List<Award_s>(n0);for(var i0 = 0 ; i0 < n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); DayGet.Add(_e0);}}
        {int n1 = System.Math.Min(_buf.ReadSize(), _buf.Size);MonthGet = new System.Collections.Generic.List<Award_s>(n1);for(var i1 = 0 ; i1 < n1 ; i1++) { Award_s _e1;  _e1 = Award_s.DeserializeAward_s(_buf); MonthGet.Add(_e1);}}
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);ForeverGet = new System.Collections.Generic.List<Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { Award_s _e2;  _e2 = Award_s.DeserializeAward_s(_buf); ForeverGet.Add(_e2);}}
        // These two ints follow all three reward lists, so they land correctly only if every
        // Award_s entry above consumed exactly its own bytes.
        HeadFrameId = _buf.ReadInt();
        TitleFrameId = _buf.ReadInt();
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);GirdExtend = new System.Collections.Generic.Dictionary<string, int>(n3*3/2);for(var i3 = 0 ; i3 < n3 ; i3++) { string _k3; int _v3; _k3 = _buf.ReadString(); _v3 = _buf.ReadInt(); GirdExtend.Add(_k3, _v3);}}
        // The GirdExtend block above sizes its Dictionary at n3*3/2 with integer division: 4
        // entries give capacity 6, 1 gives 1, 0 gives 0. Because it uses Add, a key that appears
        // twice throws ArgumentException and the whole constructor fails.
        Speed = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);FastItems = new System.Collections.Generic.List<int>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { int _e5;  _e5 = _buf.ReadInt(); FastItems.Add(_e5);}}
        // The FastItems block above reads n5 plain ints with nothing nested. The five flags from
        // here through FphpDouble are one ReadBool each, in this exact order.
        FastSell = _buf.ReadBool();
        FastWarp = _buf.ReadBool();
        AutoDrop = _buf.ReadBool();
        AutoCrystal = _buf.ReadBool();
        FphpDouble = _buf.ReadBool();
        // The two strings and the OpenCost int that follows are the tail of the record, so Notice
        // is the last value this constructor consumes.
        RightDiscrib = _buf.ReadString();
        OpenCost = _buf.ReadInt();
        Notice = _buf.ReadString();
    }

    /// <summary>
    /// Only runs the constructor, so on return the buffer has been read past this entire record.
    /// </summary>
    public static VipCardConfig DeserializeVipCardConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new VipCardConfig(_buf);
    }

    /// <summary>
    /// None of the three reward lists is ever null after construction, because the constructor
    /// always creates them, empty when the stored count is 0. Resolve and TranslateText rely on
    /// this to iterate them without a null check.
    /// </summary>
    public System.Collections.Generic.List<Award_s> DayGet { get; private set; }
    public System.Collections.Generic.List<Award_s> MonthGet { get; private set; }
    public System.Collections.Generic.List<Award_s> ForeverGet { get; private set; }
    /// <summary>
    ///  头像框
    /// </summary>
    public int HeadFrameId { get; private set; }
    /// <summary>
    ///  称号框
    /// </summary>
    public int TitleFrameId { get; private set; }
    /// <summary>
    ///  主界面格子上限扩展
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> GirdExtend { get; private set; }
    /// <summary>
    ///  快速战斗速度
    /// </summary>
    public int Speed { get; private set; }
    /// <summary>
    ///  战斗常驻道具
    /// </summary>
    public System.Collections.Generic.List<int> FastItems { get; private set; }
    /// <summary>
    ///  战斗出售
    /// </summary>
    public bool FastSell { get; private set; }
    /// <summary>
    ///  战斗邮寄
    /// </summary>
    public bool FastWarp { get; private set; }
    /// <summary>
    ///  战斗自动扔物品
    /// </summary>
    public bool AutoDrop { get; private set; }
    /// <summary>
    ///  战斗合成
    /// </summary>
    public bool AutoCrystal { get; private set; }
    /// <summary>
    ///  红蓝双收
    /// </summary>
    public bool FphpDouble { get; private set; }
    /// <summary>
    ///  右上角通用
    /// </summary>
    public string RightDiscrib { get; private set; }
    public int OpenCost { get; private set; }
    /// <summary>
    ///  描述
    /// </summary>
    public string Notice { get; private set; }
    

    /// <summary>
    /// Passes the shared table dictionary to each reward entry in DayGet, then MonthGet, then
    /// ForeverGet. The ?. operator skips null elements instead of throwing. Only the reward lists
    /// take part; every other field is a plain value.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in DayGet) { _e?.Resolve(_tables); }
        foreach(var _e in MonthGet) { _e?.Resolve(_tables); }
        foreach(var _e in ForeverGet) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// Forwards the translator to each non-null reward entry in the same list order as Resolve.
    /// RightDiscrib and Notice are not passed to it here, so they keep the text read from the
    /// stream.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in DayGet) { _e?.TranslateText(translator); }
        foreach(var _e in MonthGet) { _e?.TranslateText(translator); }
        foreach(var _e in ForeverGet) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Builds one brace-wrapped string of name:value pairs in declaration order, each pair followed
    /// by a comma, with collections rendered by StringUtil.CollectionToString. For example,
    /// HeadFrameId 5 yields the fragment HeadFrameId:5, and a null Notice prints as an empty value
    /// because string concatenation treats null as empty.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "DayGet:" + Bright.Common.StringUtil.CollectionToString(DayGet) + ","
        + "MonthGet:" + Bright.Common.StringUtil.CollectionToString(MonthGet) + ","
        + "ForeverGet:" + Bright.Common.StringUtil.CollectionToString(ForeverGet) + ","
        + "HeadFrameId:" + HeadFrameId + ","
        + "TitleFrameId:" + TitleFrameId + ","
        + "GirdExtend:" + Bright.Common.StringUtil.CollectionToString(GirdExtend) + ","
        + "Speed:" + Speed + ","
        + "FastItems:" + Bright.Common.StringUtil.CollectionToString(FastItems) + ","
        + "FastSell:" + FastSell + ","
        + "FastWarp:" + FastWarp + ","
        + "AutoDrop:" + AutoDrop + ","
        + "AutoCrystal:" + AutoCrystal + ","
        + "FphpDouble:" + FphpDouble + ","
        + "RightDiscrib:" + RightDiscrib + ","
        + "OpenCost:" + OpenCost + ","
        + "Notice:" + Notice + ","
        + "}";
    }
}

}

namespace cfg.Active {

/// <summary>
/// Holds one record with an enable flag, a string-keyed int map, five further ints, one string and
/// a list of Award_s costs. Only BuyExpCost takes part in Resolve and TranslateText.
/// </summary>
public sealed class ZLAdventrueBaseConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -268853277;
    public override int GetTypeId() => __ID__;

    public ZLAdventrueBaseConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Enable is the first value in the record, so if reading starts anywhere else every later
        // field is misread.
        Enable = _buf.ReadBool();
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);FirstDate = new System.Collections.Generic.Dictionary<string, int>(n2*3/2);for(var i2 = 0 ; i2 < n2 ; i2++) { string _k2; int _v2; _k2 = _buf.ReadString(); _v2 = _buf.ReadInt(); FirstDate.Add(_k2, _v2);}}
        // The FirstDate block above works like VipCardConfig.GirdExtend: the count is capped at
        // _buf.Size, the capacity is count*3/2 (2 entries give 3), and Add throws on a repeated
        // string key.
        RunDay = _buf.ReadInt();
        DiyDay = _buf.ReadInt();
        RegInt = _buf.ReadInt();
        RegTag = _buf.ReadString();
        OpenLevel = _buf.ReadInt();
        {int n5 = System.Math.Min(_buf.ReadSize(), _buf.Size);BuyExpCost = new System.Collections.Generic.List<Award_s>(n5);for(var i5 = 0 ; i5 < n5 ; i5++) { Award_s _e5;  _e5 = Award_s.DeserializeAward_s(_buf); BuyExpCost.Add(_e5);}}
        // BuyExpNums is read only after every BuyExpCost entry has been consumed by
        // DeserializeAward_s, so an entry read short or long would corrupt this value.
        BuyExpNums = _buf.ReadInt();
    }

    /// <summary>
    /// Runs the constructor and returns the new record, leaving the buffer positioned just past it.
    /// </summary>
    public static ZLAdventrueBaseConfig DeserializeZLAdventrueBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ZLAdventrueBaseConfig(_buf);
    }

    public bool Enable { get; private set; }
    /// <summary>
    ///  奇遇开启日期，字符串日期和整数日期对应起来
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> FirstDate { get; private set; }
    public int RunDay { get; private set; }
    public int DiyDay { get; private set; }
    /// <summary>
    ///  多少天后重新奇遇，INT=0就走正常每天一次逻辑
    /// </summary>
    public int RegInt { get; private set; }
    public string RegTag { get; private set; }
    /// <summary>
    ///  等级达到后开始奇遇
    /// </summary>
    public int OpenLevel { get; private set; }
    /// <summary>
    ///  买经验消耗
    /// </summary>
    public System.Collections.Generic.List<Award_s> BuyExpCost { get; private set; }
    public int BuyExpNums { get; private set; }
    

    /// <summary>
    /// Skips null entries with ?. and leaves the map and int fields untouched.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in BuyExpCost) { _e?.Resolve(_tables); }
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in BuyExpCost) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Bools print through bool.ToString, so a true Enable appears as Enable:True, with a capital
    /// T.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Enable:" + Enable + ","
        + "FirstDate:" + Bright.Common.StringUtil.CollectionToString(FirstDate) + ","
        + "RunDay:" + RunDay + ","
        + "DiyDay:" + DiyDay + ","
        + "RegInt:" + RegInt + ","
        + "RegTag:" + RegTag + ","
        + "OpenLevel:" + OpenLevel + ","
        + "BuyExpCost:" + Bright.Common.StringUtil.CollectionToString(BuyExpCost) + ","
        + "BuyExpNums:" + BuyExpNums + ","
        + "}";
    }
}

}

namespace cfg.Active {

/// <summary>
/// Two-int record holding Id then Exp, read by one ReadInt each in that order. With nothing nested,
/// Resolve and TranslateText do nothing.
/// </summary>
public sealed class ZLAdventrueLevelConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -1678222474;
    public override int GetTypeId() => __ID__;

    public ZLAdventrueLevelConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Exp = _buf.ReadInt();
    }

    public static ZLAdventrueLevelConfig DeserializeZLAdventrueLevelConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ZLAdventrueLevelConfig(_buf);
    }

    /// <summary>
    ///  id represent level
    /// </summary>
    public int Id { get; private set; }
    public int Exp { get; private set; }
    

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// For Id 3 and Exp 500 this returns "{ Id:3,Exp:500,}", a comma after every pair including the
    /// last.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Exp:" + Exp + ","
        + "}";
    }
}

}

namespace cfg.Active {

/// <summary>
/// Record with two ints, two reward lists and three strings. PrizeFree is read, resolved and
/// translated before PrizeBuy in every method.
/// </summary>
public sealed class ZLAdventruePrizeConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -486977148;
    public override int GetTypeId() => __ID__;

    public ZLAdventruePrizeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Lv = _buf.ReadInt();
        {int n2 = System.Math.Min(_buf.ReadSize(), _buf.Size);PrizeFree = new System.Collections.Generic.List<Award_s>(n2);for(var i2 = 0 ; i2 < n2 ; i2++) { Award_s _e2;  _e2 = Award_s.DeserializeAward_s(_buf); PrizeFree.Add(_e2);}}
        {int n3 = System.Math.Min(_buf.ReadSize(), _buf.Size);PrizeBuy = new System.Collections.Generic.List<Award_s>(n3);for(var i3 = 0 ; i3 < n3 ; i3++) { Award_s _e3;  _e3 = Award_s.DeserializeAward_s(_buf); PrizeBuy.Add(_e3);}}
        // Title, FreeMsg and BuyMsg follow both reward lists, so they are read correctly only if
        // every Award_s in those lists was read in full.
        Title = _buf.ReadString();
        FreeMsg = _buf.ReadString();
        BuyMsg = _buf.ReadString();
    }

    public static ZLAdventruePrizeConfig DeserializeZLAdventruePrizeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ZLAdventruePrizeConfig(_buf);
    }

    public int Id { get; private set; }
    public int Lv { get; private set; }
    /// <summary>
    ///  free可领取的奖品
    /// </summary>
    public System.Collections.Generic.List<Award_s> PrizeFree { get; private set; }
    /// <summary>
    ///  付费走上购买的奖品
    /// </summary>
    public System.Collections.Generic.List<Award_s> PrizeBuy { get; private set; }
    public string Title { get; private set; }
    public string FreeMsg { get; private set; }
    public string BuyMsg { get; private set; }
    

    /// <summary>
    /// Visits PrizeFree entries first and PrizeBuy entries second, skipping null entries.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var _e in PrizeFree) { _e?.Resolve(_tables); }
        foreach(var _e in PrizeBuy) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// The three message strings are not passed to the translator; only nested reward entries
    /// receive it.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in PrizeFree) { _e?.TranslateText(translator); }
        foreach(var _e in PrizeBuy) { _e?.TranslateText(translator); }
    }

    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Lv:" + Lv + ","
        + "PrizeFree:" + Bright.Common.StringUtil.CollectionToString(PrizeFree) + ","
        + "PrizeBuy:" + Bright.Common.StringUtil.CollectionToString(PrizeBuy) + ","
        + "Title:" + Title + ","
        + "FreeMsg:" + FreeMsg + ","
        + "BuyMsg:" + BuyMsg + ","
        + "}";
    }
}

}

namespace cfg.Active {

/// <summary>
/// Flat record of five ints (Id, Exp, Condition, NeedNum, JumpId) and three strings (Cls, Snum,
/// Desc), read in the interleaved order below. Resolve and TranslateText are empty because nothing
/// is nested.
/// </summary>
public sealed class ZLAdventrueTaskConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = 1518925719;
    public override int GetTypeId() => __ID__;

    public ZLAdventrueTaskConfig(Bright.Serialization.ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Exp = _buf.ReadInt();
        // Cls and Snum are strings that sit between the Exp and Condition ints in the stream.
        // Reading either one as an int would misalign every field after it.
        Cls = _buf.ReadString();
        Snum = _buf.ReadString();
        Condition = _buf.ReadInt();
        NeedNum = _buf.ReadInt();
        Desc = _buf.ReadString();
        JumpId = _buf.ReadInt();
    }

    public static ZLAdventrueTaskConfig DeserializeZLAdventrueTaskConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new ZLAdventrueTaskConfig(_buf);
    }

    public int Id { get; private set; }
    public int Exp { get; private set; }
    public string Cls { get; private set; }
    public string Snum { get; private set; }
    public int Condition { get; private set; }
    public int NeedNum { get; private set; }
    public string Desc { get; private set; }
    public int JumpId { get; private set; }
    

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
        + "Exp:" + Exp + ","
        + "Cls:" + Cls + ","
        + "Snum:" + Snum + ","
        + "Condition:" + Condition + ","
        + "NeedNum:" + NeedNum + ","
        + "Desc:" + Desc + ","
        + "JumpId:" + JumpId + ","
        + "}";
    }
}

}

namespace cfg.Acessory {

/// <summary>
/// Pairs SprNo with UseSprNo, read as two ints in that order. SprNo is the key TbAccessoryConfig
/// uses to index rows.
/// </summary>
public sealed class AccessoryConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -378141959;
    public override int GetTypeId() => __ID__;

    public AccessoryConfig(Bright.Serialization.ByteBuf _buf) 
    {
        SprNo = _buf.ReadInt();
        UseSprNo = _buf.ReadInt();
    }

    public static AccessoryConfig DeserializeAccessoryConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new AccessoryConfig(_buf);
    }

    /// <summary>
    ///  原神器id
    /// </summary>
    public int SprNo { get; private set; }
    /// <summary>
    ///  分裂后的神器id
    /// </summary>
    public int UseSprNo { get; private set; }
    

    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        return "{ "
        + "SprNo:" + SprNo + ","
        + "UseSprNo:" + UseSprNo + ","
        + "}";
    }
}

}

namespace cfg.Acessory {
/// <summary>
/// Loads every AccessoryConfig row from the buffer and keeps each one twice: in _dataList in stream
/// order, and in _dataMap keyed by SprNo. Both collections hold the same object instances.
/// </summary>
public class TbAccessoryConfig
{
    /// <summary>
    /// Lookup index from SprNo to row, sharing its row objects with _dataList.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, AccessoryConfig> _dataMap;
    private readonly System.Collections.Generic.List<AccessoryConfig> _dataList;
    
    /// <summary>
    /// The row count comes straight from ReadSize, without the Math.Min cap the record constructors
    /// use. The loop counts n down, so a count of 0 or less reads no rows. Example: a count of 3
    /// performs three DeserializeAccessoryConfig calls, leaving 3 rows in the list and 3 keys in
    /// the map.
    /// </summary>
    public TbAccessoryConfig(Bright.Serialization.ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, AccessoryConfig>();
        _dataList = new System.Collections.Generic.List<AccessoryConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            AccessoryConfig _v;
            _v = AccessoryConfig.DeserializeAccessoryConfig(_buf);
            _dataList.Add(_v);
            // Add throws ArgumentException on a repeated SprNo. The duplicate row has already been
            // added to _dataList on the line above, so construction stops with the two collections
            // out of step.
            _dataMap.Add(_v.SprNo, _v);
        }
    }

    /// <summary>
    /// Both properties return the live collections rather than copies, so changes made through them
    /// are seen by the lookup methods below.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, AccessoryConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<AccessoryConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer share the same TryGetValue body and return null for a
    /// missing key instead of throwing. For example, this[999] with no row keyed 999 gives null, so
    /// callers must check for null.
    /// </summary>
    public AccessoryConfig GetOrDefault(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AccessoryConfig Get(int key) => _dataMap.TryGetValue(key, out var v) ? v : null;
    public AccessoryConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Calls Resolve on every row in stream order without a null check; rows come only from the
    /// constructor, which never adds null. AccessoryConfig.Resolve has an empty body, so the rows
    /// are left as they were.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Calls TranslateText on every row, which is also empty for AccessoryConfig.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}

/// <summary>
/// Values are implicit by position: normal is 0, pvpSky 1, wholePeople 2.
/// </summary>
public enum ACTIVITY_OPEN_TYPE
{
    normal,
    pvpSky,
    wholePeople,
}
/// <summary>
/// Members take implicit values by position starting at 0, so DAILY_EXPAND is 0 and BraveTrial is
/// 37. Inserting or reordering members shifts the number of every member after the change, which
/// matters wherever these values are stored or compared as integers.
/// </summary>
public enum ACTIVITY_TYPE_EVENT
{
    DAILY_EXPAND,
    DAILY_ACTIVITY,
    ACTIVITY,
    CHEST_MESSAGE_BRIGHT,
    CHEST_MESSAGE_CRYSTAL,
    MONSTER_BREED,
    CHEST_WAREHOUSE_DATA_REFRESH,
    SHOW_CHEST_AWARDS,
    CHEST_SEVENDAY,
    LAYER_BOX,
    LAYER_BOX_AWARDS,
    EASTER_EGG,
    MONSTER_SACRIFICE,
    FRUITY_BOX,
    SUPER_SELL_OPEN,
    SUPER_SELL_MSG,
    WORLD_BOSS,
    SUPER_SELL_SINGLE_OPEN,
    SUPER_SELL_SINGLE_MSG,
    FIVE_BLESSING,
    FIVE_BLESSING_STATE,
    AUTO_OPEN_ACTIVITY,
    MagicalRuins,
    MagicalRuinsTime,
    SpaceTravel,
    SpaceTravelState,
    DailyActivityTask,
    UpgradeActivity,
    UpgradeActivityTime,
    BlindboxDraw,
    BlindboxDraw_WAREHOUSE_DATA_REFRESH,
    Luck_Crystal,
    Luck_Crystal_WareHouse,
    ActivityOpenNotify,
    MonthCardMsg,
    Adventurer,
    DiglettLottery,
    BraveTrial,
}
/// <summary>
/// Implicit values run from TRADE 0 to FAMILY_BATTLE_INVITE 5, so appending a member at the end is
/// the only change that keeps the existing numbers.
/// </summary>
public enum APPLY_TYPE
{
    TRADE,
    TEAM_APPLY,
    TEAM_INVITE,
    FRIEND,
    FAMILY_BATTLE,
    FAMILY_BATTLE_INVITE,
}
/// <summary>
/// As a struct, both fields are copied on assignment, so setting state on a copy leaves the
/// original value unchanged.
/// </summary>
public struct AccumulatedRecharge
{
    public TotalRechargeConfig config;
    public int state;
}
/// <summary>
/// The default value of this struct has null Msg and Name and a propId of 0, so code reading an
/// unset instance must handle null strings.
/// </summary>
public struct AcousticData
{
    public string Msg;
    public int propId;
    public string Name;
}
/// <summary>
/// These are const ints, so their values are copied into the code that uses them at build time;
/// changing one requires rebuilding every user.
/// </summary>
public static class AnimationDataIDDefine
{
    public const int BOOMERANG = 103000;
    public const int AXE = 100504;
    public const int AXE_SHADOW = 100505;
    public const int STONE_BREAK = 100506;
    public const int EFFECT_USE_SKILL = 100600;
}
/// <summary>
/// Implicit values run from Default 0 to MostMpPercent 4, so default(AutoSelectMode) is Default.
/// </summary>
public enum AutoSelectMode
{
  Default,
  LowHP,
  Death,
  Random,
  MostMpPercent,
}
/// <summary>
/// The only member has value 0, which is also what default(AutoSkillEvent) produces.
/// </summary>
public enum AutoSkillEvent
{
  AutoSkillDataChange,
}
/// <summary>
/// Every value is explicit, and the declaration order differs from the numeric order.
/// Enum.GetValues returns members sorted by value, so it lists Alpha0 through Alpha9 first, then A
/// through Z, then F1 through F12. Casting any other int to this type still succeeds, so
/// Enum.IsDefined is needed to reject values not listed here.
/// </summary>
public enum AvailableHotKey
{
    F1 = 282, // 0x0000011A
    F2 = 283, // 0x0000011B
    F3 = 284, // 0x0000011C
    F4 = 285, // 0x0000011D
    F5 = 286, // 0x0000011E
    F6 = 287, // 0x0000011F
    F7 = 288, // 0x00000120
    F8 = 289, // 0x00000121
    F9 = 290, // 0x00000122
    F10 = 291, // 0x00000123
    F11 = 292, // 0x00000124
    F12 = 293, // 0x00000125
    Alpha0 = 48, // 0x00000030
    Alpha1 = 49, // 0x00000031
    Alpha2 = 50, // 0x00000032
    Alpha3 = 51, // 0x00000033
    Alpha4 = 52, // 0x00000034
    Alpha5 = 53, // 0x00000035
    Alpha6 = 54, // 0x00000036
    Alpha7 = 55, // 0x00000037
    Alpha8 = 56, // 0x00000038
    Alpha9 = 57, // 0x00000039
    A = 97, // 0x00000061
    B = 98, // 0x00000062
    C = 99, // 0x00000063
    D = 100, // 0x00000064
    E = 101, // 0x00000065
    F = 102, // 0x00000066
    G = 103, // 0x00000067
    H = 104, // 0x00000068
    I = 105, // 0x00000069
    J = 106, // 0x0000006A
    K = 107, // 0x0000006B
    L = 108, // 0x0000006C
    M = 109, // 0x0000006D
    N = 110, // 0x0000006E
    O = 111, // 0x0000006F
    P = 112, // 0x00000070
    Q = 113, // 0x00000071
    R = 114, // 0x00000072
    S = 115, // 0x00000073
    T = 116, // 0x00000074
    U = 117, // 0x00000075
    V = 118, // 0x00000076
    W = 119, // 0x00000077
    X = 120, // 0x00000078
    Y = 121, // 0x00000079
    Z = 122, // 0x0000007A
}
/// <summary>
/// Implicit values run from PERSONAL_BANK 0 to ACCOUNT_BANK_FROM_BAG 4.
/// </summary>
public enum BANK_TYPE
{
    PERSONAL_BANK,
    ACCOUNT_BANK,
    FAMILY_BANK,
    PERSONAL_BANK_FROM_BAG,
    ACCOUNT_BANK_FROM_BAG,
}
/// <summary>
/// Values run 0 through 23 with no gaps. In binary protobuf, the number is what travels on the
/// wire, so renumbering a member breaks agreement with the other side. OriginalName sets the name
/// that protobuf reflection reports for each member.
/// </summary>
public enum BATTLE_ACTION_TYPE
{
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_TALK")] BATTLE_ACTION_TYPE_TALK = 0,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_EQUIP")] BATTLE_ACTION_TYPE_EQUIP = 1,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_ESCAPE")] BATTLE_ACTION_TYPE_ESCAPE = 2,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_CHANGE_PET")] BATTLE_ACTION_TYPE_CHANGE_PET = 3,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_ESCAPE_ALL")] BATTLE_ACTION_TYPE_ESCAPE_ALL = 4,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_COMBINED")] BATTLE_ACTION_TYPE_COMBINED = 5,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_ESCAPE_PET")] BATTLE_ACTION_TYPE_ESCAPE_PET = 6,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_NONO")] BATTLE_ACTION_TYPE_NONO = 7,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_POS")] BATTLE_ACTION_TYPE_POS = 8,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_DEFENSE")] BATTLE_ACTION_TYPE_DEFENSE = 9,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_USE_ITEM")] BATTLE_ACTION_TYPE_USE_ITEM = 10, // 0x0000000A
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_BUFF")] BATTLE_ACTION_TYPE_BUFF = 11, // 0x0000000B
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_CANCEL_BUFF")] BATTLE_ACTION_TYPE_CANCEL_BUFF = 12, // 0x0000000C
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_ATTACK")] BATTLE_ACTION_TYPE_ATTACK = 13, // 0x0000000D
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_SKILL_UPDATE")] BATTLE_ACTION_TYPE_SKILL_UPDATE = 14, // 0x0000000E
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_FAMILY_MONSTER")] BATTLE_ACTION_TYPE_FAMILY_MONSTER = 15, // 0x0000000F
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_EQUIP_BAD")] BATTLE_ACTION_TYPE_EQUIP_BAD = 16, // 0x00000010
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_CONSUME_FP")] BATTLE_ACTION_TYPE_CONSUME_FP = 17, // 0x00000011
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_RIDE")] BATTLE_ACTION_TYPE_RIDE = 18, // 0x00000012
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_SECOND_ACTION")] BATTLE_ACTION_TYPE_SECOND_ACTION = 19, // 0x00000013
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_POWER_DOWN1")] BATTLE_ACTION_TYPE_POWER_DOWN1 = 20, // 0x00000014
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_POWER_DOWN2")] BATTLE_ACTION_TYPE_POWER_DOWN2 = 21, // 0x00000015
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_TRANSFORM")] BATTLE_ACTION_TYPE_TRANSFORM = 22, // 0x00000016
    [Google.Protobuf.Reflection.OriginalName("BATTLE_ACTION_TYPE_TRANSFORM_TIME")] BATTLE_ACTION_TYPE_TRANSFORM_TIME = 23, // 0x00000017
}
/// <summary>
/// Every value is explicit and the ranges have gaps: 0 to 82, 1000 to 1015, 2000, 2500 to 2508,
/// 2600 to 2602, 3000 and 3500. Inserting a line does not renumber existing members, but a new
/// member must pick a number that is not already used.
/// </summary>
public enum BATTLE_COM
{
    NONE = 0,
    GUARD = 1,
    POSITION = 2,
    EQUIP = 3,
    ATTACK = 4,
    CAPTURE = 5,
    ESCAPE = 6,
    PETIN = 7,
    PETOUT = 8,
    ITEM = 9,
    BOOMERANG = 10, // 0x0000000A
    COMBO = 11, // 0x0000000B
    COMBOEND = 12, // 0x0000000C
    WAIT = 13, // 0x0000000D
    ALLESCAPE = 14, // 0x0000000E
    CALL = 15, // 0x0000000F
    P_RENZOKU = 16, // 0x00000010
    P_PARAMETER = 17, // 0x00000011
    P_SPIRACLESHOT = 18, // 0x00000012
    P_EDGE = 19, // 0x00000013
    P_CHARGEATTACK = 20, // 0x00000014
    P_BUSTATTACK = 21, // 0x00000015
    P_GUARDBREAK = 22, // 0x00000016
    P_FORCECUT = 23, // 0x00000017
    P_RANDOMSHOT = 24, // 0x00000018
    P_PANIC = 25, // 0x00000019
    P_ASSASSIN = 26, // 0x0000001A
    RANBU = 27, // 0x0000001B
    ATTACKALL = 28, // 0x0000001C
    DETECTENEMY = 29, // 0x0000001D
    URGENTALLOWANCE = 30, // 0x0000001E
    URGENTMEDIC = 31, // 0x0000001F
    INDIRECTSTATUSATTACK = 32, // 0x00000020
    AXEBOMBER = 33, // 0x00000021
    ULTIMATEATTACK = 34, // 0x00000022
    PICKPOCKET = 35, // 0x00000023
    RCVUP = 36, // 0x00000024
    PARRYING = 37, // 0x00000025
    THROWITEM = 38, // 0x00000026
    PROVOCATION = 39, // 0x00000027
    P_BODYGUARD = 40, // 0x00000028
    P_DODGE = 41, // 0x00000029
    P_CROSSCOUNTER = 42, // 0x0000002A
    P_SPECIALGARD = 43, // 0x0000002B
    P_MAGICGARD = 44, // 0x0000002C
    P_HEAL = 45, // 0x0000002D
    P_MAGIC = 46, // 0x0000002E
    P_DORAIN = 47, // 0x0000002F
    P_STATUSCHANGE = 48, // 0x00000030
    P_STATUSRECOVER = 49, // 0x00000031
    P_REVIVE = 50, // 0x00000032
    P_REFLECTION_PHYSICS = 51, // 0x00000033
    P_ABSORB_PHYSICS = 52, // 0x00000034
    P_INEFFECTIVE_PHYSICS = 53, // 0x00000035
    P_ABSORB_MAGIC = 54, // 0x00000036
    P_REFLECTION_MAGIC = 55, // 0x00000037
    P_INEFFECTIVE_MAGIC = 56, // 0x00000038
    P_LP_RECOVERY = 57, // 0x00000039
    P_TREAT_TYPE = 58, // 0x0000003A
    P_REVERSE_TYPE = 59, // 0x0000003B
    P_CONSENTRATION = 60, // 0x0000003C
    P_DRESSAGE = 61, // 0x0000003D
    P_RAISE = 62, // 0x0000003E
    P_EXTORTION = 63, // 0x0000003F
    P_STEAL = 64, // 0x00000040
    P_POSITIONATTACK = 65, // 0x00000041
    P_DANCE = 66, // 0x00000042
    P_DEFUP = 67, // 0x00000043
    P_DEFDOWN = 68, // 0x00000044
    P_ATKUP = 69, // 0x00000045
    P_ATKDOWN = 70, // 0x00000046
    P_AGLUP = 71, // 0x00000047
    P_AGLDOWN = 72, // 0x00000048
    M_DEATH = 73, // 0x00000049
    M_STATUSATTACK = 74, // 0x0000004A
    M_BREAKATTACK = 75, // 0x0000004B
    M_GOLDATTACK = 76, // 0x0000004C
    M_ENERGYDRAIN = 77, // 0x0000004D
    M_BOMB = 78, // 0x0000004E
    M_SACRIFICE = 79, // 0x0000004F
    M_BLOODATTACK = 80, // 0x00000050
    M_SUMMON = 81, // 0x00000051
    M_EARTHQUAKE = 82, // 0x00000052
    SEKIBAN = 1000, // 0x000003E8
    S_RENZOKU = 1001, // 0x000003E9
    S_GBREAK = 1002, // 0x000003EA
    S_GUARDIAN_ATTACK = 1003, // 0x000003EB
    S_GUARDIAN_GUARD = 1004, // 0x000003EC
    S_CHARGE = 1005, // 0x000003ED
    S_MIGHTY = 1006, // 0x000003EE
    S_POWERBALANCE = 1007, // 0x000003EF
    S_STATUSCHANGE = 1008, // 0x000003F0
    S_EARTHROUND0 = 1009, // 0x000003F1
    S_EARTHROUND1 = 1010, // 0x000003F2
    S_LOSTESCAPE = 1011, // 0x000003F3
    S_ABDUCT = 1012, // 0x000003F4
    S_STEAL = 1013, // 0x000003F5
    S_NOGUARD = 1014, // 0x000003F6
    S_CHARGE_OK = 1015, // 0x000003F7
    JYUJYUTU = 2000, // 0x000007D0
    DELAYATTACK = 2500, // 0x000009C4
    BILLIARD = 2501, // 0x000009C5
    KNIGHTGUARD = 2502, // 0x000009C6
    FIRSTATTACK = 2503, // 0x000009C7
    REST = 2504, // 0x000009C8
    COPY = 2505, // 0x000009C9
    RETRIBUTION = 2506, // 0x000009CA
    RIDER = 2507, // 0x000009CB
    RIDER_BREAK = 2508, // 0x000009CC
    M_ACIDRAIN = 2600, // 0x00000A28
    M_TORNADE = 2601, // 0x00000A29
    M_BARRIER = 2602, // 0x00000A2A
    REBIRTH = 3000, // 0x00000BB8
    GUILDMONSTER = 3500, // 0x00000DAC
}
/// <summary>
/// Contiguous explicit values 0 to 4, each carrying the protobuf name that reflection reports for
/// it; renumbering a member breaks agreement on the wire.
/// </summary>
public enum BATTLE_COMMAND_TYPE
{
    [Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_PLAYER")] BATTLE_COMMAND_TYPE_PLAYER = 0,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_CHAR")] BATTLE_COMMAND_TYPE_CHAR = 1,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_STATUS")] BATTLE_COMMAND_TYPE_STATUS = 2,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_EXIT")] BATTLE_COMMAND_TYPE_EXIT = 3,
    [Google.Protobuf.Reflection.OriginalName("BATTLE_COMMAND_TYPE_ACTION")] BATTLE_COMMAND_TYPE_ACTION = 4,
}
/// <summary>
/// Implicit values run from PLAYER 0 to AUTO_TWO 3.
/// </summary>
public enum BATTLE_SKILL_OPERATION
{
  PLAYER,
  PET,
  AUTO_ONE,
  AUTO_TWO,
}
/// <summary>
/// Implicit values run from NONE 0 to REPLAY_BATTLE 9, so BATTLE_TYPE_END is 10, equal to the
/// number of members before it. Adding a member ahead of it raises that value by one.
/// </summary>
public enum BATTLE_TYPE
{
  NONE,
  P_vs_E,
  P_vs_P,
  WATCH,
  ANCHORAGE_BATTLE,
  BOSS_BATTLE,
  LASTBOSS_BATTLE,
  DP_BATTLE,
  PVP_WATCH,
  REPLAY_BATTLE,
  BATTLE_TYPE_END,
}
