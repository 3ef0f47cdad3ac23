/*
 * Shows a top-layer prompt that unlocks the explorer tier for one player uid, priced from the
 * recharge table. Open(uid) stores the uid before the base Open, so both OnShow and the confirm
 * handler can use it. OnShow finds the recharge entry whose id is the adventure base config's
 * RegInt, writes its Rmb amount onto the confirm button and keeps the entry in m_ChargeInfo.
 * Confirming builds an explorer-type RechargeTip from that entry, passes it with the uid to
 * RechargeManager, then closes the panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using cfg;
using cfg.Other;
using TMPro;

public class AdventurerUnLockPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/adventurerpanel/adventurerunlockpanel.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public TextMeshProUGUI m_Txt_ContentClient;
    public CustomButton m_Btn_Confirm;
    private string m_Uid;
    private RechargeConfig m_ChargeInfo;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    /// <summary>
    /// Binds widgets by their position in the collector's ReferenceMap, so the index order must
    /// match the prefab's reference list; a wrong type at an index gives null through the as casts.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var _objs = collector.ReferenceMap;
        m_Txt_Title = _objs[0] as TextMeshProUGUI;
        m_Btn_CloseEx = _objs[1] as CustomButton;
        m_Txt_ContentClient = _objs[2] as TextMeshProUGUI;
        m_Btn_Confirm = _objs[3] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Btn_CloseEx = null;
        m_Txt_ContentClient = null;
        m_Btn_Confirm = null;

    }

    public AdventurerUnLockPanel() : base(EUILayer.Top)
    {
    }

    /// <summary>
    /// Use this rather than the bare Open so that m_Uid is set before OnShow and OnClickConfirm
    /// read it.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(Close);
        TbRechargeConfig mConfig_Recharge = ConfigManager.Instance.GetTbRechargeConfig();
        Dictionary<int, RechargeConfig> DoubleGemDic = mConfig_Recharge.DataMap;
        int _ID = ConfigManager.Instance.GetTbZLAdventrueBaseConfig().RegInt;
        // If the id is missing, TryGetValue leaves m_ChargeInfo null and the button keeps its
        // prefab text; confirming then only closes the panel.
        if (DoubleGemDic.TryGetValue(_ID, out m_ChargeInfo))
        {
            m_Btn_Confirm.Title.text = string.Format("{0}", m_ChargeInfo.Rmb);
        }
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
    }

    protected override void OnDestroy()
    {

    }

    private void OnClickConfirm()
    {
        if (m_ChargeInfo != null)
        {
            RechargeTip tip = new RechargeTip()
            {
                CommodityNum = m_ChargeInfo.MagicShard,
                MoneyNum = m_ChargeInfo.Rmb,
                ID = m_ChargeInfo.Id,
                Type = RechargeTipType.explorer,
                Uid = m_Uid
            };
            RechargeManager.Instance.SendS2CGetPlats(m_Uid, tip);
        }

        // Runs whether or not a purchase request was sent.
        this.Close();
    }
}
