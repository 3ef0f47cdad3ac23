/*
 * Shows a repair price from a Proto_SC_DurRepaire message and, on confirm, asks MakeManager to do
 * the repair. A Type of "一键修理价格" sends "一键修理" with slot -1; any other Type sends "单个修理" with the
 * message's Gird. The uid sent is the message's KUid, or the selected player when KUid is empty.
 * Cancel and the background close without sending.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The price of a repair ("单个修理价格" for one slot, "一键修理价格" for all) before it is done: Confirm sends the repair itself; ticking the toggle skips this notice for the rest of the session.
/// </summary>
public class RepairNoticePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/tips/repairnoticepanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public TextMeshProUGUI m_Txt_Msg;
    public Toggle m_Tog_NoNotice;
    public CustomButton m_Btn_Confirm;
    public CustomButton m_Btn_Cancel;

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
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as Button;
        m_Txt_Msg = objs[1] as TextMeshProUGUI;
        m_Tog_NoNotice = objs[2] as Toggle;
        m_Btn_Confirm = objs[3] as CustomButton;
        m_Btn_Cancel = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Txt_Msg = null;
        m_Tog_NoNotice = null;
        m_Btn_Confirm = null;
        m_Btn_Cancel = null;
    }

    private Proto_SC_DurRepaire m_Info;

    public RepairNoticePanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(Proto_SC_DurRepaire info)
    {
        m_Info = info;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
        // The toggle is reset on every showing, so the opt-out applies only to the confirm where
        // it was ticked.
        m_Tog_NoNotice.isOn = false;
        // The price fills the {0} placeholder as is; a Price of 150, for example, is written as
        // 150.
        m_Txt_Msg.text = string.Format("修理需要花费{0}魔币，是否修理？", m_Info.Price);
    }

    protected override void OnDestroy()
    {
    }

    private void OnClickConfirm()
    {
        var make = Manager<MakeManager>.Instance;
        if (m_Tog_NoNotice.isOn)
        {
            // IsNoticeThisTime is only ever set to false here. An unticked confirm leaves the
            // manager's flag unchanged rather than turning the notice back on.
            make.IsNoticeThisTime = false;
        }
        string uid = string.IsNullOrEmpty(m_Info.KUid) ? PlayerDataHolder.SelectPlayerUid : m_Info.KUid;
        // Only this exact Type string selects the repair-all path. Every other Type, including an
        // empty one, is handled as a single-slot repair using Gird.
        if (m_Info.Type == "一键修理价格")
        {
            make.SendRepair("一键修理", uid, -1);
        }
        else
        {
            make.SendRepair("单个修理", uid, m_Info.Gird);
        }
        Close();
    }
}
