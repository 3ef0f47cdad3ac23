/*
 * Holds one lottery setup row read from a ByteBuf. The row has an open date, a minimum value, a
 * string-to-int map, a price list and a purchase cap. It then has four reward tiers, each made of
 * an Award_s list, an int count and a message string. The constructor reads all of these strictly
 * in declaration order. Resolve and TranslateText visit the five Award_s lists, the price list
 * plus the four tiers, because the map, ints and strings need no second pass. ToString dumps every
 * field for debugging.
 */
using System.Collections.Generic;
using Bright.Serialization;
using UnityEngine;
using System;
namespace cfg.Activity
{
public sealed class EarthMouseLotteryConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Each tier is read as its list, then its count, then its title, before the next tier starts.
    /// Tier data must therefore be laid out in the buffer in exactly that order.
    /// </summary>
    public EarthMouseLotteryConfig(ByteBuf _buf) 
    {
        SystemOpenDate = _buf.ReadInt();
        // BuyDate follows MinLevel. It is read as a count n capped by _buf.Size, then n string/int
        // pairs, into a dictionary pre-sized to n*3/2; for example, 4 entries give a capacity of
        // 6. Dictionary.Add throws on a repeated key, so a duplicated key stops the whole row from
        // loading.
        MinLevel = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size); BuyDate = new System.Collections.Generic.Dictionary<string, int>(n * 3 / 2); for(var i = 0 ; i < n ; i++) { string _k;  _k = _buf.ReadString(); int _v;  _v = _buf.ReadInt();  BuyDate.Add(_k, _v); } }
        {int _n = System.Math.Min(_buf.ReadSize(), _buf.Size); Price = new System.Collections.Generic.List<Award_s>(_n);for(var i = 0 ; i < _n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); Price.Add(_e);}}
        // BuyLimit comes after the Price list, which uses the same capped count-then-elements
        // layout as the tier lists.
        BuyLimit = _buf.ReadInt();
        {int _n = System.Math.Min(_buf.ReadSize(), _buf.Size); Rank1Award = new System.Collections.Generic.List<Award_s>(_n);for(var i = 0 ; i < _n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); Rank1Award.Add(_e);}}
        // The tier count is stored exactly as read, separate from how many awards the list just
        // read holds.
        Rank1Num = _buf.ReadInt();
        Rank1Title = _buf.ReadString();
        {int _n = System.Math.Min(_buf.ReadSize(), _buf.Size); Rank2Award = new System.Collections.Generic.List<Award_s>(_n);for(var i = 0 ; i < _n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); Rank2Award.Add(_e);}}
        // Tier 2 repeats the tier 1 layout: list, count, title.
        Rank2Num = _buf.ReadInt();
        Rank2Title = _buf.ReadString();
        {int _n = System.Math.Min(_buf.ReadSize(), _buf.Size); Rank3Award = new System.Collections.Generic.List<Award_s>(_n);for(var i = 0 ; i < _n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); Rank3Award.Add(_e);}}
        // Tier 3 uses the same list, count and title sequence.
        Rank3Num = _buf.ReadInt();
        Rank3Title = _buf.ReadString();
        {int _n = System.Math.Min(_buf.ReadSize(), _buf.Size); Rank4Award = new System.Collections.Generic.List<Award_s>(_n);for(var i = 0 ; i < _n ; i++) { Award_s _e;  _e = Award_s.DeserializeAward_s(_buf); Rank4Award.Add(_e);}}
        // Tier 4 is the last group, so its title is the final read for this row.
        Rank4Num = _buf.ReadInt();
        Rank4Title = _buf.ReadString();
    }

    /// <summary>
    /// The factory forwards to the constructor and moves the buffer past one full lottery row.
    /// </summary>
    public static EarthMouseLotteryConfig DeserializeEarthMouseLotteryConfig(ByteBuf _buf)
    {
        return new cfg.Activity.EarthMouseLotteryConfig(_buf);
    }

    /// <summary>
    ///系统开放时间
    /// </summary>
    public int SystemOpenDate { get; private set; }
    /// <summary>
    ///玩家战力最小值
    /// </summary>
    public int MinLevel { get; private set; }
    /// <summary>
    ///购买时间（下标：周X，值：购买时间点）
    /// </summary>
    public Dictionary<string,int> BuyDate { get; private set; }
    /// <summary>
    ///花费资源，数量
    /// </summary>
    public List<Award_s> Price { get; private set; }
    /// <summary>
    ///购买上限
    /// </summary>
    public int BuyLimit { get; private set; }
    /// <summary>
    ///排名1奖池奖励
    /// </summary>
    public List<Award_s> Rank1Award { get; private set; }
    /// <summary>
    ///奖池物品个数
    /// </summary>
    public int Rank1Num { get; private set; }
    /// <summary>
    ///中奖提示
    /// </summary>
    public string Rank1Title { get; private set; }
    /// <summary>
    ///排名2奖池奖励
    /// </summary>
    public List<Award_s> Rank2Award { get; private set; }
    /// <summary>
    ///奖池物品个数
    /// </summary>
    public int Rank2Num { get; private set; }
    /// <summary>
    ///中奖提示
    /// </summary>
    public string Rank2Title { get; private set; }
    /// <summary>
    ///排名3奖池奖励
    /// </summary>
    public List<Award_s> Rank3Award { get; private set; }
    /// <summary>
    ///奖池物品个数
    /// </summary>
    public int Rank3Num { get; private set; }
    /// <summary>
    ///中奖提示
    /// </summary>
    public string Rank3Title { get; private set; }
    /// <summary>
    ///排名4奖池奖励
    /// </summary>
    public List<Award_s> Rank4Award { get; private set; }
    /// <summary>
    ///奖池物品个数
    /// </summary>
    public int Rank4Num { get; private set; }
    /// <summary>
    ///中奖提示
    /// </summary>
    public string Rank4Title { get; private set; }

    /// <summary>
    /// GetTypeId returns this constant to identify this bean type.
    /// </summary>
    public const int __ID__ = 1358980945;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Walks Price and then the four tier lists in order. The constructor creates every list, even
    /// when its count is zero, so none of these loops meets a null list. The ?. skips null
    /// elements.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
        foreach(var _e in Price) { _e?.Resolve(_tables); }
        foreach(var _e in Rank1Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank2Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank3Award) { _e?.Resolve(_tables); }
        foreach(var _e in Rank4Award) { _e?.Resolve(_tables); }
    }

    /// <summary>
    /// This visits the same five lists in the same order as Resolve, handing each award the
    /// translator.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var _e in  Price) { _e?.TranslateText(translator); }
        foreach(var _e in  Rank1Award) { _e?.TranslateText(translator); }
        foreach(var _e in  Rank2Award) { _e?.TranslateText(translator); }
        foreach(var _e in  Rank3Award) { _e?.TranslateText(translator); }
        foreach(var _e in  Rank4Award) { _e?.TranslateText(translator); }
    }

    /// <summary>
    /// Maps and lists are printed through CollectionToString, and the scalar fields are
    /// concatenated directly.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "SystemOpenDate:" + SystemOpenDate + ","
        + "MinLevel:" + MinLevel + ","
        + "BuyDate:" + Bright.Common.StringUtil.CollectionToString(BuyDate) + ","
        + "Price:" + Bright.Common.StringUtil.CollectionToString(Price) + ","
        + "BuyLimit:" + BuyLimit + ","
        + "Rank1Award:" + Bright.Common.StringUtil.CollectionToString(Rank1Award) + ","
        + "Rank1Num:" + Rank1Num + ","
        + "Rank1Title:" + Rank1Title + ","
        + "Rank2Award:" + Bright.Common.StringUtil.CollectionToString(Rank2Award) + ","
        + "Rank2Num:" + Rank2Num + ","
        + "Rank2Title:" + Rank2Title + ","
        + "Rank3Award:" + Bright.Common.StringUtil.CollectionToString(Rank3Award) + ","
        + "Rank3Num:" + Rank3Num + ","
        + "Rank3Title:" + Rank3Title + ","
        + "Rank4Award:" + Bright.Common.StringUtil.CollectionToString(Rank4Award) + ","
        + "Rank4Num:" + Rank4Num + ","
        + "Rank4Title:" + Rank4Title + ","
        + "}";
    }
}
}
