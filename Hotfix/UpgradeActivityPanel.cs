/*
 * Shows a ranked leaderboard activity: a countdown to its end, a scrolling rank list, the viewed
 * account's own rank row and three top-reward preview buttons. Open takes the activity message and
 * its uid, and OnShow subscribes to ActivityManager events, wires the buttons and list, and calls
 * RefreshUI. Switching account in the Com_Mulit control sends a request for that uid. The answer
 * arrives as an UpgradeActivity event, which replaces m_Info and m_Uid and redraws. A single
 * one-second Timer, kept across refreshes, updates the countdown text.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class UpgradeActivityPanel : UIPanel, IUIGeneral
{
    public new const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/upgradeactivitypanel.prefab";

    public ReferenceCollector collector;

    public CustomButton m_Btn_Close;

    public TextMeshProUGUI m_Txt_Title;

    public GameObject m_Obj_TabList;

    public CustomToggle m_Tog_Tab_1;

    public CustomToggle m_Tog_Tab_2;

    public CustomToggle m_Tog_Tab_3;

    public CustomToggle m_Tog_Tab_4;

    public CustomToggle m_Tog_Tab_5;

    public Com_Mulit m_Com_Mulit;

    public GameObject m_Obj_Default;

    public TextMeshProUGUI m_Txt_EndTime;

    public Com_TipBtn m_Com_TipBtn;

    public GameObject m_Obj_Rank;

    public LoopGridScroll m_GRoll_RankList;

    public Com_RankListPrefab m_Com_LevelRankListPrefab;

    public GameObject m_Obj_RankEmpty;

    public UnityEngine.UI.Image m_Img_OnerRankingImage;

    public TextMeshProUGUI m_Txt_OnerOneText;

    public TextMeshProUGUI m_Txt_OnerTwoText;

    public TextMeshProUGUI m_Txt_OnerThreeText;

    public TextMeshProUGUI m_Txt_OnerFourText;

    public CustomButton m_Btn_One;

    public CustomButton m_Btn_Two;

    public CustomButton m_Btn_Three;

    public Com_Currency m_Currency;

    private Proto_SC_Activity m_Info;

    /// <summary>
    /// Rank row wrappers, one per recycled cell GameObject and keyed by its instance ID; they are
    /// cleared in OnDestroy.
    /// </summary>
    private Dictionary<int, Com_RankListPrefab> m_RankDic;

    /// <summary>
    /// Countdown timer, created on the first refresh that finds time left and destroyed in
    /// OnDestroy.
    /// </summary>
    private Timer m_Time;

    private string m_Uid;

    /// <summary>
    /// Returns the same path as RESPATH, written out again, so the two must change together.
    /// </summary>
    public string GetResPath()
    {
        return "assets/res/prefabs/ui/panels/activitypanel/upgradeactivitypanel.prefab";
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            this.InitGeneralObjects(component);
        }
    }

    /// <summary>
    /// Widgets are bound by fixed slot in ReferenceMap, from 0 to 24, so the order must match the
    /// prefab's collector. Slots 8, 11, 14 and 24 are nested components.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        object[] referenceMap = collector.ReferenceMap;
        this.m_Btn_Close = (referenceMap[0] as CustomButton);
        this.m_Txt_Title = (referenceMap[1] as TextMeshProUGUI);
        this.m_Obj_TabList = (referenceMap[2] as GameObject);
        this.m_Tog_Tab_1 = (referenceMap[3] as CustomToggle);
        this.m_Tog_Tab_2 = (referenceMap[4] as CustomToggle);
        this.m_Tog_Tab_3 = (referenceMap[5] as CustomToggle);
        this.m_Tog_Tab_4 = (referenceMap[6] as CustomToggle);
        this.m_Tog_Tab_5 = (referenceMap[7] as CustomToggle);
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(referenceMap[8] as ExportUI);
        this.m_Obj_Default = (referenceMap[9] as GameObject);
        this.m_Txt_EndTime = (referenceMap[10] as TextMeshProUGUI);
        this.m_Com_TipBtn = new Com_TipBtn();
        this.m_Com_TipBtn.InitGeneralObjects(referenceMap[11] as ExportUI);
        this.m_Obj_Rank = (referenceMap[12] as GameObject);
        this.m_GRoll_RankList = (referenceMap[13] as LoopGridScroll);
        this.m_Com_LevelRankListPrefab = new Com_RankListPrefab();
        this.m_Com_LevelRankListPrefab.InitGeneralObjects(referenceMap[14] as ExportUI);
        this.m_Obj_RankEmpty = (referenceMap[15] as GameObject);
        this.m_Img_OnerRankingImage = (referenceMap[16] as UnityEngine.UI.Image);
        this.m_Txt_OnerOneText = (referenceMap[17] as TextMeshProUGUI);
        this.m_Txt_OnerTwoText = (referenceMap[18] as TextMeshProUGUI);
        this.m_Txt_OnerThreeText = (referenceMap[19] as TextMeshProUGUI);
        this.m_Txt_OnerFourText = (referenceMap[20] as TextMeshProUGUI);
        this.m_Btn_One = (referenceMap[21] as CustomButton);
        this.m_Btn_Two = (referenceMap[22] as CustomButton);
        this.m_Btn_Three = (referenceMap[23] as CustomButton);
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(referenceMap[24] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Txt_EndTime = null;
        this.m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        this.m_Obj_Rank = null;
        this.m_GRoll_RankList = null;
        this.m_Com_LevelRankListPrefab.ClearGeneralObjects();
        this.m_Com_LevelRankListPrefab = null;
        this.m_Obj_RankEmpty = null;
        this.m_Img_OnerRankingImage = null;
        this.m_Txt_OnerOneText = null;
        this.m_Txt_OnerTwoText = null;
        this.m_Txt_OnerThreeText = null;
        this.m_Txt_OnerFourText = null;
        this.m_Btn_One = null;
        this.m_Btn_Two = null;
        this.m_Btn_Three = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }

    public UpgradeActivityPanel() : base(EUILayer.Normal, EUIRepelType.NONE, EUIRepelType.ALL)
    {
        this.customRepelGroupId = 511;
    }

    public void Open(Proto_SC_Activity info)
    {
        this.m_Info = info;
        this.m_Uid = this.m_Info.KUid;
        base.Open();
    }

    protected override void OnShow()
    {
        this.m_Txt_Title.text = "冲刺榜";
        // OnEvent receives every ActivityManager event and acts only on UpgradeActivity.
        base.TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(new Action<ACTIVITY_TYPE_EVENT, object>(this.OnEvent)));
        this.m_Btn_Close.onClick.AddListener(new UnityAction(this.Close));
        this.m_Btn_One.onClick.AddListener(new UnityAction(this.OnClickOneCallback));
        this.m_Btn_Two.onClick.AddListener(new UnityAction(this.OnClickTwoCallback));
        this.m_Btn_Three.onClick.AddListener(new UnityAction(this.OnClickThreeCallback));
        // The cell callback and m_RankDic are set before RefreshUI, whose Load fills the visible
        // cells through OnCellCallback.
        this.m_GRoll_RankList.OnCellValid = new Action<int, GameObject>(this.OnCellCallback);
        this.m_RankDic = new Dictionary<int, Com_RankListPrefab>();
        // Account switches in the Com_Mulit control are routed to OnChangeUid.
        this.m_Com_Mulit.Init(new Action<string>(this.OnChangeUid), "", true);
        this.RefreshUI();
    }

    protected override void OnDestroy()
    {
        this.m_Info = null;
        using (Dictionary<int, Com_RankListPrefab>.Enumerator enumerator = this.m_RankDic.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Com_RankListPrefab> current = enumerator.Current;
                current.Value.ClearGeneralObjects();
            }
        }
        this.m_RankDic.Clear();
        this.m_RankDic = null;
        // The timer exists only if some refresh found time left, so it may be null here.
        if (this.m_Time != null)
        {
            this.m_Time.Destroy();
        }
        this.m_Time = null;
    }

    /// <summary>
    /// The currency display follows the chosen uid at once, but a new activity request goes out
    /// only when the uid differs from m_Uid. m_Uid itself changes only when the reply arrives
    /// through OnEvent.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        this.m_Currency.SetUid(uid);
        if (this.m_Uid != uid)
        {
            Manager<ActivityManager>.Instance.SendActivity("活动信息", uid, 21, 0, "", 0);
        }
    }

    private void OnEvent(ACTIVITY_TYPE_EVENT type, object _obj)
    {
        if (type == ACTIVITY_TYPE_EVENT.UpgradeActivity)
        {
            // The payload is the full activity message for one account, so the panel switches to
            // its KUid.
            this.m_Info = (Proto_SC_Activity)_obj;
            this.m_Uid = this.m_Info.KUid;
            this.RefreshUI();
        }
    }

    private void RefreshUI()
    {
        int serverTime = TimeManager.GetServerTime();
        // Seconds left until Endtime. Example: 90061 seconds is 1 day, 1 hour and 1 minute, shown
        // as 01天01时01分; leftover seconds are dropped.
        int num = this.m_Info.Endtime - serverTime;
        if (num > 0)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds((double)num);
            this.m_Txt_EndTime.text = string.Format("活动倒计时：<color=#F6DC64>{0:D2}天{1:D2}时{2:D2}分</color>", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
            // The timer is created once. Later refreshes set its loop count to the new seconds
            // left and restart it, so a single timer drives the text.
            if (this.m_Time == null)
            {
                this.m_Time = Timer.Create(new Action(this.OnTimeCall), 1f, num, false, 1f);
            }
            else
            {
                this.m_Time.SetLoop(num);
            }
            this.m_Time.ReStart();
        }
        else
        {
            this.m_Txt_EndTime.text = "活动倒计时：<color=#F6DC64>已结束</color>";
        }
        // Reloads the rank list from the top, with one cell per entry in RankList.List.
        this.m_GRoll_RankList.Load(this.m_Info.RankList.List.Count, 0);
        this.SetOnerRanking(this.m_Info.MyRank);
    }

    /// <summary>
    /// index is the server's MyRank. Ranks 1 to 3 show a rank image loaded by number (rank 2 loads
    /// 2.png), ranks above 3 show the number as text, and 0 or less shows the unranked label in
    /// that same text field. Name, job and level come from the local player data for m_Uid.
    /// </summary>
    private void SetOnerRanking(int index)
    {
        PlayerData playerFromUid = PlayerDataHolder.GetPlayerFromUid(this.m_Uid);
        if (index > 0)
        {
            this.m_Img_OnerRankingImage.gameObject.SetActive(index <= 3);
            this.m_Txt_OnerOneText.gameObject.SetActive(index > 3);
            if (index <= 3)
            {
                this.m_Img_OnerRankingImage.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/CommonResource/{0}.png", index), null, false, true);
            }
            else
            {
                this.m_Txt_OnerOneText.text = index.ToString();
            }
        }
        else
        {
            this.m_Txt_OnerOneText.text = "未上榜";
            this.m_Txt_OnerOneText.gameObject.SetActive(true);
            this.m_Img_OnerRankingImage.gameObject.SetActive(false);
        }
        this.m_Txt_OnerTwoText.text = playerFromUid.name;
        this.m_Txt_OnerThreeText.text = playerFromUid.JobName;
        this.m_Txt_OnerFourText.text = playerFromUid.level.ToString();
    }

    /// <summary>
    /// Runs once a second and treats CurLoopTimes as the seconds still left. When it reaches 0, the
    /// text switches to the ended label and the timer stops.
    /// </summary>
    private void OnTimeCall()
    {
        if (this.m_Time.CurLoopTimes > 0)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds((double)this.m_Time.CurLoopTimes);
            this.m_Txt_EndTime.text = string.Format("活动倒计时：<color=#F6DC64>{0:D2}天{1:D2}时{2:D2}分</color>", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
            return;
        }
        this.m_Txt_EndTime.text = "活动倒计时：<color=#F6DC64>已结束</color>";
        this.m_Time.Stop();
    }

    private void OnCellCallback(int index, GameObject _obj)
    {
        // Keyed by GetInstanceID, so each cell GameObject gets one wrapper, reused when the scroll
        // refills it.
        int instanceID = _obj.GetInstanceID();
        if (!this.m_RankDic.ContainsKey(instanceID))
        {
            Com_RankListPrefab com_RankListPrefab = new Com_RankListPrefab();
            com_RankListPrefab.InitGeneralObjects(_obj);
            this.m_RankDic.Add(instanceID, com_RankListPrefab);
        }
        Proto_RankInfo playerData = this.m_Info.RankList.List[index];
        // Rank is index + 1, so the first list entry shows as rank 1.
        this.m_RankDic[instanceID].SetEffectByRanking(index + 1);
        this.m_RankDic[instanceID].Name = playerData.Name;
        this.m_RankDic[instanceID].CustonText1 = playerData.Job;
        this.m_RankDic[instanceID].CustonText2 = playerData.Score.ToString();
        // Listeners are removed before adding because recycled cells keep their old button. The
        // new handler captures this entry's playerData, so a click queries that player by Cdkey
        // and opens their info panel.
        this.m_RankDic[instanceID].m_Btn_Detial.onClick.RemoveAllListeners();
        this.m_RankDic[instanceID].m_Btn_Detial.onClick.AddListener(delegate()
        {
            PlayerDataHolder.initQueryCharacterInfo(playerData.Cdkey, null, new Action<Proto_PlayerInfo>(this.OnClickItemCallBack));
        });
    }

    private void OnClickItemCallBack(Proto_PlayerInfo info)
    {
        // The queried info is opened in PlayerInfoPanel with ismid set.
        PlayerInfoData playerInfoData = new PlayerInfoData();
        playerInfoData.info = info;
        playerInfoData.ismid = true;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(playerInfoData, "");
    }

    /// <summary>
    /// Each of the three buttons previews the first reward of its TopGoods entry (0, 1 or 2)
    /// through ItemManager's item template, and only for rewards with Tp 1. TopGoods must hold at
    /// least three entries with at least one reward each.
    /// </summary>
    private void OnClickOneCallback()
    {
        Proto_AwardData proto_AwardData = this.m_Info.TopGoods[0].List[0];
        if (proto_AwardData.Tp == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(proto_AwardData.Item.Id, new Vector2(50f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false, 0);
        }
    }

    private void OnClickTwoCallback()
    {
        Proto_AwardData proto_AwardData = this.m_Info.TopGoods[1].List[0];
        if (proto_AwardData.Tp == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(proto_AwardData.Item.Id, new Vector2(50f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false, 0);
        }
    }

    private void OnClickThreeCallback()
    {
        Proto_AwardData proto_AwardData = this.m_Info.TopGoods[2].List[0];
        if (proto_AwardData.Tp == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(proto_AwardData.Item.Id, new Vector2(50f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false, 0);
        }
    }
}
