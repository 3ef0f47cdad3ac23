/*
 * Shows how many rewards the main character has collected on hook and the local clock time the
 * hook began. Both come from RoleManager, looked up by the uid taken when the panel is shown.
 * OnShow wires both buttons to Close and subscribes to RoleManager events so that every
 * AUTO_BATTLE event redraws the panel. It then draws once right away; Refresh is the only place
 * either text is set.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rewards of the main character's on-hook fighting, as the last "奖励查看" reply gave them.
/// </summary>
public class OnHookAwardPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/onhookpanel/onhookawardpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Time;
    public TextMeshProUGUI m_Txt_Count;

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
        // The order must match the prefab's reference map: 0 background button, 1 close button, 2
        // time text, 3 count text. An entry of the wrong type becomes null through the as cast.
        m_Btn_Bg = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Time = objs[2] as TextMeshProUGUI;
        m_Txt_Count = objs[3] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Time = null;
        m_Txt_Count = null;
    }

    private string m_Uid;

    public OnHookAwardPanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    protected override void OnShow()
    {
        // The uid is read once per show, so a change of main player while the panel is open is not
        // followed until it is shown again.
        m_Uid = PlayerDataHolder.MainPlayerUid;
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        TrustEventHandle(RoleManager.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == ROLE_TYPE_EVENT.AUTO_BATTLE) Refresh();
        }));
        Refresh();
    }

    protected override void OnDestroy()
    {
    }

    private void Refresh()
    {
        var list = RoleManager.Instance.GetRewardListInfoByUid(m_Uid);
        // A missing reward list shows 0 instead of failing.
        m_Txt_Count.text = (list == null ? 0 : list.Count).ToString();
        int start;
        // A missing or non-positive start time leaves the text blank. Otherwise the Unix seconds
        // are turned into the device's local time, e.g. start 3600 is one hour after the epoch,
        // shown as HH:mm:ss.
        m_Txt_Time.text = RoleManager.Instance.OnHookStartTime.TryGetValue(m_Uid, out start) && start > 0
            ? DateTimeOffset.FromUnixTimeSeconds(start).ToLocalTime().ToString("HH:mm:ss") : "";
    }
}
