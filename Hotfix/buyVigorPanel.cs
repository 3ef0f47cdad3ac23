/*
 * Shows the vigor held, the day's vigor and the limit for one character, and lets the player
 * request more. Open settles the uid, falling back to the selected character, before the panel
 * shows; OnShow wires the buttons, subscribes to the RoleManager BUY_VIGOR event and draws.
 * OnClickBuy reads the same player data as Refresh, refuses with a tip at the limit and otherwise
 * sends a vigor request; the panel redraws when BUY_VIGOR arrives, not when the request is sent.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The character's vigor: what it holds, what it was given today and its upper limit; Buy asks the server for more, whose reply refreshes the panel. At the limit nothing is sent.
/// </summary>
public class buyVigorPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/buyvigorpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Vigor;
    public TextMeshProUGUI m_Txt_DayVigor;
    public TextMeshProUGUI m_Txt_Max;
    public CustomButton m_Btn_Buy;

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
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Vigor = objs[2] as TextMeshProUGUI;
        m_Txt_DayVigor = objs[3] as TextMeshProUGUI;
        m_Txt_Max = objs[4] as TextMeshProUGUI;
        m_Btn_Buy = objs[5] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Vigor = null;
        m_Txt_DayVigor = null;
        m_Txt_Max = null;
        m_Btn_Buy = null;
    }

    private string m_Uid;

    public buyVigorPanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(string uid, Proto_SC_Vigor info)
    {
        // Resolving the uid here means Refresh and OnClickBuy look up the same character until the
        // next Open.
        m_Uid = string.IsNullOrEmpty(uid) ? PlayerDataHolder.SelectPlayerUid : uid;
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Buy.onClick.AddListener(OnClickBuy);
        TrustEventHandle(RoleManager.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == ROLE_TYPE_EVENT.BUY_VIGOR) Refresh();
        }));
        Refresh();
    }

    protected override void OnDestroy()
    {
    }

    private void Refresh()
    {
        var player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // All three values are re-read from PlayerDataHolder on each refresh, so the panel shows
        // whatever the player data holds when the event fires.
        m_Txt_Vigor.text = player.vigor.ToString();
        m_Txt_DayVigor.text = player.dayVigor.ToString();
        m_Txt_Max.text = player.vigorCount.ToString();
    }

    private void OnClickBuy()
    {
        var player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // vigorCount is the limit shown in m_Txt_Max; reaching or passing it stops the request,
        // e.g. vigor 100 with vigorCount 100 only shows the tip.
        if (player.vigor >= player.vigorCount)
        {
            Manager<NotifyManager>.Instance.Tip("活力已达上限");
            return;
        }
        var info = new Proto_CS_Vigor();
        // The request names the character through KUid; Type carries a fixed label.
        info.Type = "购买活力";
        info.KUid = m_Uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_VIGOR_FUNC, info);
    }
}
