/*
 * Is the month card page shown inside a parent UI: Open keeps the activity info for the page's
 * character and opens under the given transform. OnShow wires the claim and buy buttons and draws
 * the state through ResetGetBtn, which the claim reply can call again with the new claimed day
 * count.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// The privilege month card page of the activity panel: days left on the card and the daily reward
/// claim ("领取每日奖励"), whose reply resets the claim button (ActivityManager).
/// </summary>
public class MonthCardChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/monthcardchildpanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Time;
    public TextMeshProUGUI m_Txt_Day;
    public CustomButton m_Btn_Get;
    public CustomButton m_Btn_Buy;

    private Proto_SC_Activity m_Info;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objects = collector.ReferenceMap;
        m_Txt_Time = objects[0] as TextMeshProUGUI;
        m_Txt_Day = objects[1] as TextMeshProUGUI;
        m_Btn_Get = objects[2] as CustomButton;
        m_Btn_Buy = objects[3] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Time = null;
        m_Txt_Day = null;
        m_Btn_Get = null;
        m_Btn_Buy = null;
    }

    public void Open(UIBase ui, Transform trans, Proto_SC_MonthCard monthCard, Proto_SC_Activity info)
    {
        m_Info = info;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Btn_Get.onClick.AddListener(OnClickGet);
        m_Btn_Buy.onClick.AddListener(Manager<ActivityManager>.Instance.GotoBuyMonthCard);
        ResetGetBtn(m_Info.TqkbDay, m_Info.KUid);
    }

    protected override void OnDestroy()
    {
        m_Info = null;
    }

    /// <summary>
    /// Shows the card's days left and the claimed days of the character the page is for.
    /// </summary>
    public void ResetGetBtn(int tqkbDay, string uid)
    {
        // Calls for another character are ignored, so a reply for a different uid can't overwrite
        // this page.
        if (uid != m_Info.KUid)
        {
            return;
        }
        // The stored count is updated so that m_Info stays current for later calls.
        m_Info.TqkbDay = tqkbDay;
        var player = PlayerDataHolder.GetPlayerFromUid(uid);
        int left = player.MonthCardTime - TimeManager.GetServerTime();
        // left is treated as seconds and rounded up to whole days. For example, 90000 gives (90000
        // + 86399) / 86400 = 2, and 86400 gives exactly 1.
        m_Txt_Time.text = player.MonthCardOpen ? $"剩余{(left + 86399) / 86400}天" : "未开通";
        m_Txt_Day.text = $"已领取{tqkbDay}天";
        // Without an open card the claim button is disabled, and OnClickGet checks the card again
        // on its own.
        m_Btn_Get.interactable = player.MonthCardOpen;
    }

    private void OnClickGet()
    {
        // The player data is read again at click time, so a card that lapsed after the page opened
        // shows the activation prompt instead of sending a claim.
        if (!PlayerDataHolder.GetPlayerFromUid(m_Info.KUid).MonthCardOpen)
        {
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, "该角色尚未开通月卡功能", null);
            return;
        }
        Manager<ActivityManager>.Instance.SendActivity("领取每日奖励", m_Info.KUid, 0, m_Info.ActivityId);
    }
}
