// Stand-in for the game server (not the game server): its activities. It keeps the activities, their
// pages and the blind box's goods that the host or a test puts in and answers from them: the
// activity list, an activity's page, a tier's claim (marked on the page), the month card's daily
// claim, the blind box's data and draws (each box the next goods in turn), the sky red packs (asked
// for, then opened once each for their award), the daily expansion and the peak duel's page.
using System.Collections.Generic;

public partial class GameServerStandIn
{
    /// <summary>The activity list's entries, and each activity's page by its id.</summary>
    public readonly List<Proto_ActivityTitleData> Activities = new List<Proto_ActivityTitleData>();
    public readonly Dictionary<int, Proto_SC_Activity> ActivityPages = new Dictionary<int, Proto_SC_Activity>();

    /// <summary>What the blind box gives, box after box.</summary>
    public readonly List<Proto_ItemData> BlindBoxGoods = new List<Proto_ItemData>();
    int m_BlindBoxNext;

    /// <summary>The sky red packs by id, and the award each one gives when opened.</summary>
    public readonly Dictionary<int, Proto_SkyRedPackStatus> RedPacks = new Dictionary<int, Proto_SkyRedPackStatus>();
    public readonly Dictionary<int, Proto_AwardData> RedPackAwards = new Dictionary<int, Proto_AwardData>();
    readonly HashSet<int> m_RedPacksOpened = new HashSet<int>();

    void AnswerActivity()
    {
        Answer(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, body => ActivityReply(Proto_CS_Activity.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, body => BlindBoxReply(Proto_CS_BlindBox.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_SKY_DORP_RED_PACK, body => RedPackReply(Proto_CS_SkyDropRedPack.Parser.ParseFrom(body)));
        Answer(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC, _ => new Proto_SC_DailyExpand());
        Answer(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC, _ => new Proto_SC_Flurry());
    }

    Proto_SC_Activity ActivityReply(Proto_CS_Activity ask)
    {
        lock (ActivityPages)
        {
            if (ask.Type == "活动列表")
            {
                var list = new Proto_SC_Activity { Type = ask.Type, KUid = ask.KUid };
                list.Titles.AddRange(Activities);
                return list;
            }
            // A page is asked for by its id; a claim names its page by activityId.
            int id = ask.Type == "活动信息" ? ask.Id : ask.ActivityId;
            if (!ActivityPages.TryGetValue(id, out var page))
            {
                return new Proto_SC_Activity { Type = ask.Type, ActivityId = id, KUid = ask.KUid };
            }
            if (ask.Type == "领取每日奖励")
            {
                page.TqkbDay++;
                return new Proto_SC_Activity { Type = ask.Type, ActivityId = id, TqkbDay = page.TqkbDay, KUid = ask.KUid };
            }
            // A claim of tier n (1-based) that is reached and not yet claimed marks it claimed.
            if (ask.Type != "活动信息" && ask.Id >= 1 && ask.Id <= page.Status)
            {
                while (page.Month.Count < ask.Id) page.Month.Add(false);
                page.Month[ask.Id - 1] = true;
            }
            return new Proto_SC_Activity(page) { KUid = ask.KUid };
        }
    }

    Proto_SC_BlindBox BlindBoxReply(Proto_CS_BlindBox ask)
    {
        var reply = new Proto_SC_BlindBox { Type = ask.Type, KUid = ask.KUid };
        if (ask.Type != "开始抽奖")
        {
            return reply;
        }
        lock (BlindBoxGoods)
        {
            foreach (int index in ask.ClientIndice)
            {
                if (BlindBoxGoods.Count == 0) break;
                var goods = BlindBoxGoods[m_BlindBoxNext++ % BlindBoxGoods.Count];
                reply.BagInfo.Add(new Proto_BlindBoxBag { Index = index, Item = goods.Clone() });
            }
        }
        return reply;
    }

    Proto_SC_SkyDropRedPack RedPackReply(Proto_CS_SkyDropRedPack ask)
    {
        var reply = new Proto_SC_SkyDropRedPack { Type = ask.Type, Id = ask.Id, KUid = ask.KUid, NowSec = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
        lock (RedPacks)
        {
            reply.Map.Add(RedPacks);
            // A pack is opened once: the first opening gets its award, a later one nothing.
            if (ask.Type == "开启红包" && RedPackAwards.TryGetValue(ask.Id, out var award) && m_RedPacksOpened.Add(ask.Id))
            {
                reply.Ret.Add(award);
            }
            reply.Got = m_RedPacksOpened.Contains(ask.Id);
        }
        return reply;
    }
}
