/*
 * Runs a recharge panel that lists purchasable options and turns each click into a RechargeTip
 * request sent through RechargeManager. InitGeneralObjects binds the widgets from a
 * ReferenceCollector's ordered reference array, and Open(uid) stores the uid before showing the
 * panel. OnShow wires the buttons, passes the uid to the currency display and rebuilds the list of
 * options from RechargeManager's MigicCoreCommonList. The three click handlers differ only in
 * which config values and RechargeTipType they put into the tip and which manager method receives
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using cfg.Enum;

public class MagicCoreRechargePanel : UIPanel, IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/magiccorerechargepanel.prefab";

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
    public ScrollRect m_URollv_ScrollView;
    public Com_MagicCoreRecharge m_Com_MagicCoreRecharge;
    public CustomButton m_Btn_CustomRecharge;
    public CustomButton m_Btn_YueKaRecharge;
    public TextMeshProUGUI m_Txt_Money;
    public TextMeshProUGUI m_Txt_Rmb;
    public Com_Currency m_Currency;
    /// <summary>
    /// Set only by Open(string) and copied into every RechargeTip; it is never reset, so an open
    /// that skips Open(string) reuses the last stored uid.
    /// </summary>
    string m_Uid;
    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();

        if (collector != null) {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Slots are read by fixed position, so the prefab's reference order must match these indices;
    /// a slot holding another type becomes null through the as cast rather than throwing. Slots 8,
    /// 11 and 16 are wrapped in their own component objects.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_URollv_ScrollView = objs[10] as ScrollRect;
        m_Com_MagicCoreRecharge = new Com_MagicCoreRecharge();
        m_Com_MagicCoreRecharge.InitGeneralObjects(objs[11] as ExportUI);
        m_Btn_CustomRecharge = objs[12] as CustomButton;
        m_Btn_YueKaRecharge = objs[13] as CustomButton;
        m_Txt_Money = objs[14] as TextMeshProUGUI;
        m_Txt_Rmb = objs[15] as TextMeshProUGUI;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[16] as ExportUI);
    }

    /// <summary>
    /// Clears the three sub-components before dropping them, so it expects InitGeneralObjects to
    /// have run first.
    /// </summary>
    public void ClearGeneralObjects() {
        collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_URollv_ScrollView = null;
        m_Com_MagicCoreRecharge.ClearGeneralObjects();
        m_Com_MagicCoreRecharge = null;
        m_Btn_CustomRecharge = null;
        m_Btn_YueKaRecharge = null;
        m_Txt_Money = null;
        m_Txt_Rmb = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    public MagicCoreRechargePanel() : base(EUILayer.Game, EUIRepelType.MainUI, EUIRepelType.Popup, 0) {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// The uid is stored before Open() because OnShow reads m_Uid for the currency display.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    protected override void OnShow() {
        m_Txt_Title.text = $"充值";
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_CustomRecharge.onClick.AddListener(OnClickCustomRechargeCallback);
        m_Btn_YueKaRecharge.onClick.AddListener(OnClickYueKaCallback);
        m_Currency.SetUid(m_Uid);
        SetRechargeBtn(Manager<RechargeManager>.Instance.MigicCoreCommonList);
        // The price label comes from the config entry with key 30, which OnClickYueKaCallback also
        // uses; if that key is absent, the label keeps its prefab text.
        if (Manager<cfg.ConfigManager>.Instance.GetTbRechargeConfig().DataMap.TryGetValue(30, out var value2))
        {
            m_Txt_Rmb.text = $"{value2.Rmb}￥";
        }
    }

    protected override void OnDestroy() {
        
    }

    /// <summary>
    /// Clears the content first, then clones the template item's collector once per config. For
    /// example, three configs give exactly three children, and an empty list leaves the content
    /// empty. The template held in m_Com_MagicCoreRecharge is only copied, never placed in the list
    /// itself.
    /// </summary>
    void SetRechargeBtn(List<cfg.Other.RechargeConfig> rData) {
        m_URollv_ScrollView.content.RemoveChildren();
        for (int i = 0; i < rData.Count; i++) {
            int index = i;
            ReferenceCollector rc = GameObject.Instantiate(m_Com_MagicCoreRecharge.collector, m_URollv_ScrollView.content);
            Com_MagicCoreRecharge comMagicCoreRecharge = new Com_MagicCoreRecharge();
            comMagicCoreRecharge.InitGeneralObjects(rc);
            comMagicCoreRecharge.SetData(rData[index], OnClickItemCallback);
            // Each clone starts with the template's active state, so every clone is switched on
            // explicitly.
            comMagicCoreRecharge.collector.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the tip from the clicked config: MagicShard goes to CommodityNum, Rmb to MoneyNum and
    /// Id to ID, with type magicCore.
    /// </summary>
    void OnClickItemCallback(cfg.Other.RechargeConfig info) {
        RechargeTip rechargeTip = default;
        rechargeTip.CommodityNum = info.MagicShard;
        rechargeTip.MoneyNum = info.Rmb;
        rechargeTip.ID = info.Id;
        rechargeTip.Type = RechargeTipType.magicCore;
        rechargeTip.Uid = m_Uid;
        Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid, rechargeTip);
    }

    /// <summary>
    /// Builds the same kind of tip from config key 30 but with type fiveYueKa, and sends nothing if
    /// that key is missing.
    /// </summary>
    void OnClickYueKaCallback() {
        if (Manager<cfg.ConfigManager>.Instance.GetTbRechargeConfig().DataMap.TryGetValue(30, out var value))
        {
            RechargeTip rechargeTip = default;
            rechargeTip.CommodityNum = value.MagicShard;
            rechargeTip.MoneyNum = value.Rmb;
            rechargeTip.ID = value.Id;
            rechargeTip.Type = RechargeTipType.fiveYueKa;
            rechargeTip.Uid = m_Uid;
            Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid, rechargeTip);
        }
    }

    /// <summary>
    /// Sends zero amounts and a zero id with type customMagicCore, and uses
    /// SendS2CGetPlatsMagicCore instead of SendS2CGetPlats.
    /// </summary>
    void OnClickCustomRechargeCallback() {
        RechargeTip rechargeTip = default;
        rechargeTip.CommodityNum = 0;
        rechargeTip.MoneyNum = 0;
        rechargeTip.ID = 0;
        rechargeTip.Type = RechargeTipType.customMagicCore;
        rechargeTip.Uid = m_Uid;
        Manager<RechargeManager>.Instance.SendS2CGetPlatsMagicCore(m_Uid, rechargeTip);
    }
}
