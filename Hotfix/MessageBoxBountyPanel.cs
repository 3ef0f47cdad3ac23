/*
 * Confirmation dialog that shows a fixed cost and runs a caller's action on confirm. Open stores
 * the uid and callback before opening, so OnShow can wire the buttons and RefreshUI can read them.
 * The cost is the first FastCost entry of the trust base config, passed to Com_Money with the
 * given uid. Confirm invokes the callback and closes; cancel and the close button only close.
 */
using tip;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Collections.Generic;
using cfg;
using cfg.Trust;
using cfg.Currency;
/// <summary>
/// 悬赏相关弹窗
/// </summary>
public class MessageBoxBountyPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/bountyofferedpanel/messageboxbountypanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public TextMeshProUGUI m_Txt_Content;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;
    public Com_Money m_Com_Money;
    private Action m_action;
    private string m_Uid;
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            InitGeneralObjects(tempCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_Title = objs[0] as TextMeshProUGUI;
        m_Btn_CloseEx = objs[1] as CustomButton;
        m_Txt_Content = objs[2] as TextMeshProUGUI;
        m_Btn_Cancel = objs[3] as CustomButton;
        m_Btn_Confirm = objs[4] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[5] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Btn_CloseEx = null;
        m_Txt_Content = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
    }

    public MessageBoxBountyPanel() : base(EUILayer.UIPanel)
    {
    }

    public void Open(string uid, Action callback)
    {
        m_action = callback;
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Confirm.onClick.AddListener(OnClickConfirmCallback);
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_CloseEx.onClick.AddListener(Close);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_action = null;
    }

    private void RefreshUI()
    {
        // Only configs[0] is used, so FastCost needs at least one entry, and any further entries
        // are ignored.
        List<Award_s> configs = Manager<ConfigManager>.Instance.GetTbTrustBaseConfig().FastCost;
        m_Com_Money.SetData(m_Uid, (PROTO_CURRENCY)configs[0].Id, configs[0].Count, true, "#77C200",
            "#FF7E56");
    }

    private void OnClickConfirmCallback()
    {
        // The action is optional and the dialog closes either way. OnDestroy drops it, so a later
        // Open has to supply it again.
        m_action?.Invoke();
        Close();
    }
}
