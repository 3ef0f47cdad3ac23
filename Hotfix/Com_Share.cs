/*
 * Drives the share activity view: invite counts, share-point balance, rule text, and buttons for
 * sharing, the points store, the daily reward and the ranking. InitGeneralObjects binds eighteen
 * prefab references by index, and OnInit then attaches the click handlers. SetShareView fills the
 * view from a server activity message and stores the uid and activity id. The click handlers later
 * send these with their requests to ShopManager and ActivityManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Proto;
using cfg;
using cfg.Activity;

public class Com_Share : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_share.prefab";

    #region ExportUI
    /// <summary>
    /// 脚本工具生成的代码
    /// </summary>
    public ReferenceCollector collector = null;

    /// <summary>
    /// 背景
    /// </summary>
    public Image m_Img_Back = null;
    /// <summary>
    /// 规则
    /// </summary>
    public CustomButton m_Btn_Rule = null;
    /// <summary>
    /// 奖品预览
    /// </summary>
    public CustomButton m_Btn_SeeInvite = null;
    /// <summary>
    /// 积分商城
    /// </summary>
    public CustomButton m_Btn_Store = null;
    /// <summary>
    /// 立即分享
    /// </summary>
    public CustomButton m_Btn_Share = null;
    /// <summary>
    /// 积分图标
    /// </summary>
    public Image m_Img_Integral = null;
    /// <summary>
    /// 积分数量
    /// </summary>
    public TextMeshProUGUI m_Txt_Integral = null;
    /// <summary>
    /// 领取奖励
    /// </summary>
    public CustomButton m_Btn_Reward = null;
    /// <summary>
    /// 小红点
    /// </summary>
    public GameObject m_Obj_RewardDot = null;
    /// <summary>
    /// 排行榜
    /// </summary>
    public CustomButton m_Btn_Rank = null;
    /// <summary>
    /// 界面
    /// </summary>
    public GameObject m_Obj_RuleWin = null;
    /// <summary>
    /// 关闭
    /// </summary>
    public Button m_Btn_CloseRuleWin = null;
    public Com_Line1 m_Com_Line1 = null;
    public TextMeshProUGUI m_Txt_ShareRule = null;
    /// <summary>
    /// 界面
    /// </summary>
    public GameObject m_Obj_SeeInviteWin = null;
    /// <summary>
    /// 关闭
    /// </summary>
    public Button m_Btn_CloseSeeInviteWin = null;
    public TextMeshProUGUI m_Txt_Title = null;
    public TextMeshProUGUI m_Txt_InviteDetail = null;
    #endregion

    #region Mamber
    /// <summary>
    /// Set by SetShareView and -1 until then; the reward and rank requests send it as the activity
    /// id.
    /// </summary>
    int m_activityId = -1;
    string m_Uid;
    #endregion

    void OnInit()
    {
        m_Btn_Rule.onClick.AddListener(OnClickRuleCallback);
        // The invite preview is a child object of this view that is simply shown and hidden, with
        // no request sent.
        m_Btn_SeeInvite.onClick.AddListener(() =>
        {
            m_Obj_SeeInviteWin.SetActive(true);
        });
        m_Btn_CloseSeeInviteWin.onClick.AddListener(() =>
        {
            m_Obj_SeeInviteWin.SetActive(false);
        });
        m_Btn_Share.onClick.AddListener(OnClickShareCallback);
        // Requests the points store list for the current uid; the label and the argument 6 are
        // passed through unchanged.
        m_Btn_Store.onClick.AddListener(() =>
        {
            Manager<ShopManager>.Instance.SendGetStoreList("商店列表",m_Uid,6);
        });
        m_Btn_Reward.onClick.AddListener(OnClickReward);
        m_Btn_Rank.onClick.AddListener(OnClickRank);
    }
    /// <summary>
    /// Nothing to release here: the handlers are plain listeners and this view keeps no per-cell
    /// cache.
    /// </summary>
    void OnClear()
    {
    }

    #region Override

    public string GetResPath()
    {
        return RESPATH;
    }

    #endregion
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Does nothing when the object has no ReferenceCollector, which leaves every field null.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Slots 0 to 17 are positional and must match the collector order in the prefab; slot 12
        // is a nested ExportUI bound through its own Com_Line1 wrapper.
        var mReferenceMap = collector.ReferenceMap;
        #region ReferenceCollectMode
        m_Img_Back = mReferenceMap[0] as Image;
        m_Btn_Rule = mReferenceMap[1] as CustomButton;
        m_Btn_SeeInvite = mReferenceMap[2] as CustomButton;
        m_Btn_Store = mReferenceMap[3] as CustomButton;
        m_Btn_Share = mReferenceMap[4] as CustomButton;
        m_Img_Integral = mReferenceMap[5] as Image;
        m_Txt_Integral = mReferenceMap[6] as TextMeshProUGUI;
        m_Btn_Reward = mReferenceMap[7] as CustomButton;
        m_Obj_RewardDot = mReferenceMap[8] as GameObject;
        m_Btn_Rank = mReferenceMap[9] as CustomButton;
        m_Obj_RuleWin = mReferenceMap[10] as GameObject;
        m_Btn_CloseRuleWin = mReferenceMap[11] as Button;
        m_Com_Line1 = new Com_Line1();
        m_Com_Line1.InitGeneralObjects(mReferenceMap[12] as ExportUI);
        m_Txt_ShareRule = mReferenceMap[13] as TextMeshProUGUI;
        m_Obj_SeeInviteWin = mReferenceMap[14] as GameObject;
        m_Btn_CloseSeeInviteWin = mReferenceMap[15] as Button;
        m_Txt_Title = mReferenceMap[16] as TextMeshProUGUI;
        m_Txt_InviteDetail = mReferenceMap[17] as TextMeshProUGUI;
        #endregion

        // Runs after binding because the handlers reference the buttons and windows assigned
        // above.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        this.collector = null;

        #region ReferenceCollectMode
        m_Img_Back = null;
        m_Btn_Rule = null;
        m_Btn_SeeInvite = null;
        m_Btn_Store = null;
        m_Btn_Share = null;
        m_Img_Integral = null;
        m_Txt_Integral = null;
        m_Btn_Reward = null;
        m_Obj_RewardDot = null;
        m_Btn_Rank = null;
        m_Obj_RuleWin = null;
        m_Btn_CloseRuleWin = null;
        // The nested wrapper is cleared before its reference is dropped, so its own bindings are
        // released as well.
        m_Com_Line1.ClearGeneralObjects();
        m_Com_Line1 = null;
        m_Txt_ShareRule = null;
        m_Obj_SeeInviteWin = null;
        m_Btn_CloseSeeInviteWin = null;
        m_Txt_Title = null;
        m_Txt_InviteDetail = null;
        #endregion
    }

    public void SetShareView(Proto_SC_Activity rInfo, string rUid)
    {
        m_Uid = rUid;
        m_activityId = rInfo.ActivityId;
        var _info = rInfo.ShareInfo;
        // The total adds ScoreShare and MoneyShare, so values of 3 and 2 show 5; the second line
        // shows only ScoreShareCheck.
        m_Txt_InviteDetail.text = $"总共邀请好友：<color=#DDDF06>{_info.ScoreShare+ _info.MoneyShare}个</color>\r\n" +
                                  $"有效邀请好友（审核通过）：<color=#DDDF06>{_info.ScoreShareCheck}个</color>\r\n";
        // The rule text is fixed and does not depend on rInfo.
        m_Txt_ShareRule.text = $"1.推荐一个账号注册即算推荐成功。\r\n" +
                               $"2.推荐成功后即可获得<color=#DDDF06>5点积分</color>。\n\r" +
                               $"3.积分可在积分商城<color=#DDDF06>购买任意道具</color>(不绑定)\r\n" +
                               $"4.同一名玩家<color=#DDDF06>仅有一个</color>账号参与本活动。\n\r" +
                               $"5.<color=#DDDF06>严禁自刷</color>发现一律清空。\r\n" +
                               $"6.<color=#DDDF06>次日中午12:00</color>即可自动到账。\r\n" +
                               $"7.本活动最终解释权归官方。";
        // The balance comes from the locally held player data for this uid, not from rInfo.
        m_Txt_Integral.text = PlayerDataHolder.GetPlayerFromUid(m_Uid).integralNum.ToString();
        m_Img_Integral.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT));
        // The reward button is visible only while the server reports DayGotAward as true.
        if (rInfo.ShareInfo.DayGotAward)
        {
            m_Btn_Reward.gameObject.SetActive(true);
        }
        else
        {
            m_Btn_Reward.gameObject.SetActive(false);
        }
    }

    void OnClickShareCallback()
    {
        // Opens the share save panel for the uid stored by SetShareView.
        UIManager.GetUIPanel<ShareSavePanel>().Open(m_Uid);
    }
    void OnClickReward()
    {
        // Requests the daily reward for the stored activity; the rank request uses the same call
        // shape with a different label.
        Manager<ActivityManager>.Instance.SendActivity("每日奖励", m_Uid, 0, m_activityId);
    }

    void OnClickRuleCallback()
    {
        // Rules are shown through TipsPanel with the argument 3.
        UIManager.GetUIPanel<TipsPanel>().Open(3);
    }

    void OnClickRank()
    {
        Manager<ActivityManager>.Instance.SendActivity("分享排行榜", m_Uid, 0, m_activityId);
    }
}
