//----------------------------------------------
//             MoliTools UI 框架生成器
// 该文件由工具自动生成，请勿直接修改该文件！
//----------------------------------------------
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Framework;
using cfg.Activity;
using cfg.Other;

/// <summary>
/// Sponsor welfare panel: OnShow loads activity 27's data and recharge config 39, then works out
/// whether the pack can still be bought. It draws the coin progress bar and buy button, then loads
/// the looping grid with one cell per reward. Cells are bound through OnRefreshItem, which caches
/// one Com_PetAndItem wrapper per recycled cell object, keyed by instance id. Buying checks the
/// purchase limit again before sending an order request built from the config. The two shop buttons
/// jump elsewhere and close the panel. OnDestroy clears the cached wrappers and resets the buy
/// flag.
/// </summary>
public class SponsorWelfarePanel : UIPanel //请不要修改父类，若想变更父类，请联系工具作者
    , IUIGeneral  //请不要移除该接口，否则UI中导出的成员会丢失
{
    //生成代码-开始
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/sponsorwelfarepanel.prefab"; //该UIPanel对应的Prefab资源路径

    /// <summary>
    /// 自动生成的引用收集器
    /// </summary>
    public ReferenceCollector collector;


    /// <summary>
    /// 自定义UI组件
    /// </summary>
    public CustomButton m_Btn_Close;
    /// <summary>
    /// 自定义UI组件
    /// </summary>
    public LoopGridScroll m_GRoll_LeftView;
    /// <summary>
    /// 自定义UI组件
    /// </summary>
    public Com_PetAndItem m_Com_PetAndItem;
    /// <summary>
    /// 按钮组件引用
    /// </summary>
    public CustomButton m_Btn_Buy;
    /// <summary>
    /// 类型：TextMeshProUGUI
    /// </summary>
    public TextMeshProUGUI m_Txt_BuyText;
    /// <summary>
    /// 类型：Image
    /// </summary>
    public Image m_Img_Slider;
    /// <summary>
    /// Gameobject
    /// </summary>
    public GameObject m_Obj_Slider;
    /// <summary>
    /// 类型：TextMeshProUGUI
    /// </summary>
    public TextMeshProUGUI m_Txt_PlanValue;
    /// <summary>
    /// 按钮组件引用
    /// </summary>
    public CustomButton m_Btn_Shop1;
    /// <summary>
    /// 按钮组件引用
    /// </summary>
    public CustomButton m_Btn_Shop2;

    //生成代码-结束

    //自定义代码-开始

    #region 初始化数据

    /// <summary>
    /// 活动配置
    /// </summary>
    private ActivityConfig m_ActivityConfig;

    /// <summary>
    /// 礼包UI存储
    /// </summary>
    private Dictionary<int, Com_PetAndItem> m_ItemDic;

    /// <summary>
    /// 充值配置
    /// </summary>
    private RechargeConfig m_RechargeConfig;

    /// <summary>
    /// 赞助活动数据
    /// </summary>
    private Proto_SC_Activity m_ActivityData;

    /// <summary>
    /// Starts true and stays true when no limit record is found for the player or this recharge id.
    /// </summary>
    private bool m_IsBuy = true;

    #endregion
    //自定义代码-结束

    #region UI窗口生命周期

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        //生成代码-开始

        this.collector = collector;
		// Slots 0 to 9 are read by position and must match the exported order.
		object[] objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_GRoll_LeftView = objs[1] as LoopGridScroll;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[2] as ExportUI);
        m_Btn_Buy = objs[3] as CustomButton;
        m_Txt_BuyText = objs[4] as TextMeshProUGUI;
        m_Img_Slider = objs[5] as Image;
        m_Obj_Slider = objs[6] as GameObject;
        m_Txt_PlanValue = objs[7] as TextMeshProUGUI;
        m_Btn_Shop1 = objs[8] as CustomButton;
        m_Btn_Shop2 = objs[9] as CustomButton;
        
        //生成代码-结束
    }

    public void ClearGeneralObjects()
    {
        //生成代码-开始
        
        collector = null;
        m_Btn_Close = null;
        m_GRoll_LeftView = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_Btn_Buy = null;
        m_Txt_BuyText = null;
        m_Img_Slider = null;
        m_Obj_Slider = null;
        m_Txt_PlanValue = null;
        m_Btn_Shop1 = null;
        m_Btn_Shop2 = null;
        
        //生成代码-结束
    }
    #endregion

    /// <summary>
    /// The repel types are combined as bit flags with bitwise OR and passed to the base with the
    /// layer.
    /// </summary>
    public SponsorWelfarePanel() : base(EUILayer.ThreeFuncLayer, EUIRepelType.PC | EUIRepelType.BattleScene | EUIRepelType.PetPropertyPanel)
    {
    }

    protected override void OnShow()
    {
        // InitBasisData must run first, because CheckIsBuyAward and RefreshBasisShow read the
        // configs it loads; OnCellValid is set before Load so the cells that Load creates get
        // bound.
        InitBasisData();
        CheckIsBuyAward();
        RefreshBasisShow();
        m_GRoll_LeftView.OnCellValid = OnRefreshItem;
        m_GRoll_LeftView.Load(m_RechargeConfig.Reward.Count);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Buy.onClick.AddListener(OnClickBuy);
        m_Btn_Shop1.onClick.AddListener(OnClickJumpSouvenirShop);
        m_Btn_Shop2.onClick.AddListener(OnClickJumpShop);
    }

    /// <summary>
    /// 初始化基础显示数据
    /// </summary>
    private void InitBasisData()
    {
        // A fresh cache is created on each show; OnDestroy later clears it.
        m_ItemDic = new Dictionary<int, Com_PetAndItem>();
        //获取数据
        m_ActivityData = Manager<ActivityManager>.Instance.ActivityDataDic[27];
        //获取充值配置数据
        m_RechargeConfig = Manager<cfg.ConfigManager>.Instance.GetTbRechargeConfig().GetOrDefault(39);
    }

    public void RefreshBasisShow()
    {
        // 设置充值条数据
        float ratio = ((float)m_ActivityData.CurCoin) / m_ActivityData.MaxCoin;
        // CurCoin is cast to float to avoid integer division, e.g. 300/1000 gives 0.3: fill 0.3,
        // bar width 765 × 0.3 = 229.5, text "300/1000"; a MaxCoin of 0 gives Infinity or NaN, not
        // an exception.
        m_Img_Slider.fillAmount = ratio;
        RectTransform trans = (RectTransform)m_Obj_Slider.transform;
        trans.sizeDelta = new Vector2(765 * ratio, trans.sizeDelta.y);
        m_Txt_PlanValue.text = string.Format("{0}/{1}", m_ActivityData.CurCoin, m_ActivityData.MaxCoin);
        // 设置购买按钮显示
        m_Txt_BuyText.text = m_IsBuy ? "购买礼包": "已购买";
        // The button is reset to normal before it may be grayed, so a button grayed earlier is
        // restored when buying is allowed again.
        m_Btn_Buy.SetNormal();
        if (!m_IsBuy)
            m_Btn_Buy.SetGray();
    }

    public void OnRefreshItem(int index, GameObject obj)
    {
        // Grid cells are recycled, so the wrapper is cached by the GameObject's instance id; one
        // wrapper per object is reused across indices and gets new data on each call.
        int instID = obj.GetInstanceID();
        Com_PetAndItem itemUI;
        var info = m_RechargeConfig.Reward[index];
        if (!this.m_ItemDic.TryGetValue(instID, out itemUI))
        {
            itemUI = new Com_PetAndItem();
            itemUI.InitGeneralObjects(obj);
            this.m_ItemDic.Add(instID, itemUI);
        }
        itemUI.SetData(info);
    }

    private void CheckIsBuyAward()
    {
        Dictionary<int, Proto_RechargeLimit> limitDic;
        Proto_RechargeLimit limit;
        // Lookup goes by player uid, then by recharge id; for example LimitNum 1 with BuyCnt 1
        // gives false. If either lookup fails, m_IsBuy keeps its previous value.
        if (Manager<RechargeManager>.Instance.LimitDic.TryGetValue(PlayerDataHolder.SelectPlayerUid, out limitDic))
        {
            if (limitDic.TryGetValue(m_RechargeConfig.Id, out limit))
            {
                m_IsBuy = limit.BuyCnt < m_RechargeConfig.LimitNum;
            }
        }
    }

    #region 事件
    private void OnClickBuy()
    {
        if (m_RechargeConfig == null)
            return;
        // The limit is checked again at click time, since purchases may have changed since the
        // panel was shown.
        CheckIsBuyAward();
        if (!m_IsBuy)
        {
            Manager<NotifyManager>.Instance.Tip("不可重复购买！");
            return;
        }
        RechargeTip tip = new RechargeTip();
        // The tip copies amount, price and id from the config and is sent with the selected
        // player's uid to request an order.
        tip.CommodityNum = m_RechargeConfig.MagicShard;
        tip.MoneyNum = m_RechargeConfig.Rmb;
        tip.ID = m_RechargeConfig.Id;
        tip.Type = RechargeTipType.sponsorWelfare;
        tip.Uid = PlayerDataHolder.SelectPlayerUid;
        // 请求订单
        Manager<RechargeManager>.Instance.SendS2CGetPlats(PlayerDataHolder.SelectPlayerUid, tip);
    }

    private void OnClickJumpSouvenirShop()
    {
        // The panel closes after the jump to source 211.
        Manager<ItemManager>.Instance.GoToSource(211);
        Close();
    }

    private void OnClickJumpShop()
    {
        // Opens the recharge panel for the selected player, then closes this one.
        UIManager.GetUIPanel<MagicCoreRechargePanel>().Open(PlayerDataHolder.SelectPlayerUid);
        Close();
    }

    #endregion

    protected override void OnDestroy()
    {
        // Each cached wrapper releases its references; m_IsBuy goes back to true so the next show
        // starts from the default before CheckIsBuyAward runs.
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic = null;

        m_IsBuy = true;
    }
    //自定义代码-结束
}
