/*
 * Shows the security-code status for a role: a scrolling list of recorded devices and the buttons
 * that lead to the change, forget and setting panels. InitGeneralObjects binds the prefab's
 * references first; Open stores the uid and shows the component, and OnShow then wires the buttons
 * and the list's cell callback before calling RefreshState. RefreshState takes a snapshot of
 * RoleManager's security info. It uses that snapshot to size the list, pick between the list and
 * the empty placeholder, and choose which buttons are visible. Cell callbacks read rows from the
 * same snapshot.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_SecurityCode : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/securitycode/com_securitycode.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_State;
    public Com_SecurityTemplate m_Com_SecurityTemplate;
    public LoopGridScroll m_GRoll_InfoView;
    public Com_Empty m_Com_Empty;

    public CustomButton m_Btn_ChangePasswd;
    public CustomButton m_Btn_Setting;
    public CustomButton m_Btn_Forget;

    string m_Uid;
    Proto_SC_Lock m_Info;
    /// <summary>
    /// Per-cell view wrappers keyed by the cell GameObject's instance ID, so a reused cell object
    /// is bound only once.
    /// </summary>
    Dictionary<int, Com_SecurityTemplate> m_ItemDic;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Reads ReferenceMap by fixed position, so the prefab's reference order must match indexes 0
    /// to 6.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Txt_State = objs[0] as TextMeshProUGUI;
        m_Com_SecurityTemplate = new Com_SecurityTemplate();
        m_Com_SecurityTemplate.InitGeneralObjects(objs[1] as ExportUI);
        m_GRoll_InfoView = objs[2] as LoopGridScroll;
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[3] as ExportUI);
        m_Btn_ChangePasswd = objs[4] as CustomButton;
        m_Btn_Setting = objs[5] as CustomButton;
        m_Btn_Forget = objs[6] as CustomButton;
    }

    /// <summary>
    /// Clears the child components before dropping them, so they must still be set, which holds
    /// only after InitGeneralObjects has run.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_State = null;
        m_Com_SecurityTemplate.ClearGeneralObjects();
        m_Com_SecurityTemplate = null;
        m_GRoll_InfoView = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
        m_Btn_ChangePasswd = null;
        m_Btn_Setting = null;
        m_Btn_Forget = null;
    }

    public void Open(UIBase ui, UnityEngine.Transform trans, string uid)
    {
        m_Uid = uid;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Btn_ChangePasswd.onClick.AddListener(OnClickChangePasswdCallback);
        m_Btn_Forget.onClick.AddListener(OnClickForgetCallback);
        m_Btn_Setting.onClick.AddListener(OnClickSettingCallback);
        m_ItemDic = new Dictionary<int, Com_SecurityTemplate>();
        m_GRoll_InfoView.OnCellValid = OnCellValidCallback;
        RefreshState();
    }

    /// <summary>
    /// Relies on OnShow having created m_ItemDic.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in m_ItemDic)
            item.Value.ClearGeneralObjects();
        m_ItemDic.Clear();
        m_ItemDic = null;
    }

    /// <summary>
    /// Only retargets later change and forget clicks; the display is not refreshed.
    /// </summary>
    public void ChangeUid(string uid)
    {
        m_Uid = uid;
    }

    public void RefreshState()
    {
        // Kept as a field because OnCellValidCallback indexes DeviceList from this same snapshot
        // until the next refresh.
        m_Info = Manager<RoleManager>.Instance.CurrSecurityCodeInfo;

        if (m_Info.DeviceList.Count > 0)
        {
            m_GRoll_InfoView.gameObject.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);

            m_GRoll_InfoView.Load(m_Info.DeviceList.Count, 0);
        }
        else
        {
            m_GRoll_InfoView.gameObject.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
        }

        // None and Submit show the same buttons; a value outside these cases leaves the buttons as
        // they were.
        switch (Manager<RoleManager>.Instance.CurrSecurityCodeFlag)
        {
            case SecurityCodeFlag.None:
                m_Btn_ChangePasswd.gameObject.SetActive(true);
                m_Btn_Forget.gameObject.SetActive(true);
                m_Btn_Setting.gameObject.SetActive(false);
                break;
            case SecurityCodeFlag.Setting:
                m_Btn_ChangePasswd.gameObject.SetActive(false);
                m_Btn_Forget.gameObject.SetActive(false);
                m_Btn_Setting.gameObject.SetActive(true);
                break;
            case SecurityCodeFlag.Submit:
                m_Btn_ChangePasswd.gameObject.SetActive(true);
                m_Btn_Forget.gameObject.SetActive(true);
                m_Btn_Setting.gameObject.SetActive(false);
                break;
            case SecurityCodeFlag.Lock:
                m_Btn_ChangePasswd.gameObject.SetActive(false);
                m_Btn_Forget.gameObject.SetActive(true);
                m_Btn_Setting.gameObject.SetActive(false);
                break;
            case SecurityCodeFlag.Exceptional:
                m_Btn_ChangePasswd.gameObject.SetActive(false);
                m_Btn_Forget.gameObject.SetActive(false);
                m_Btn_Setting.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Receives a row index and its cell object through OnCellValid, and creates a wrapper only the
    /// first time that object appears.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        int id = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(id))
        {
            Com_SecurityTemplate t = new Com_SecurityTemplate();
            t.InitGeneralObjects(rObj);
            m_ItemDic.Add(id, t);
        }

        var device = m_Info.DeviceList[rIndex];
        // Timestamp is Unix seconds and .DateTime keeps the UTC clock time, so 0 prints as
        // 1970年1月1日 00:00:00 inside the rich-text colour tag.
        var dt = DateTimeOffset.FromUnixTimeSeconds((long)device.Timestamp).DateTime;
        m_ItemDic[id].m_Txt_Info.text = $"{device.Plat} {device.Ip} <color=#8F4710>{dt.Year}年{dt.Month}月{dt.Day}日 {dt.Hour:00}:{dt.Minute:00}:{dt.Second:00}</color>";
    }

    private void OnClickChangePasswdCallback()
    {
        UIManager.GetUIPanel<SecurityCodePanel>().Open(m_Uid, SecurityCodeType.Change);
    }

    private void OnClickForgetCallback()
    {
        UIManager.GetUIPanel<SecurityMessageCodePanel>().Open(m_Uid);
    }

    /// <summary>
    /// Uses the player's own Uid from PlayerDataHolder rather than m_Uid.
    /// </summary>
    private void OnClickSettingCallback()
    {
        UIManager.GetUIPanel<SecurityCodePanel>().Open(PlayerDataHolder.playerData.Uid, SecurityCodeType.Setting);
    }
}
