/*
 * Shows the role's gold and crystal balances and sends exchange requests. Open records which role
 * uid to use, OnShow wires the buttons and draws the balances, and Exchange checks the typed
 * amount against RoleManager before sending.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exchanges one currency for another: the typed amount of gold or of crystal is sent to the server, which answers with the new balances; an amount of 0 or more than is held is refused here.
/// </summary>
public class CurrencyExchangePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/currencyexchangepanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Have;
    public TMP_InputField m_Inp_Num;
    public CustomButton m_Btn_Gold;
    public CustomButton m_Btn_Crystal;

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
        m_Txt_Have = objs[2] as TextMeshProUGUI;
        m_Inp_Num = objs[3] as TMP_InputField;
        m_Btn_Gold = objs[4] as CustomButton;
        m_Btn_Crystal = objs[5] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Have = null;
        m_Inp_Num = null;
        m_Btn_Gold = null;
        m_Btn_Crystal = null;
    }

    private string m_Uid;

    public CurrencyExchangePanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(string uid, Proto_SC_CurrencyExchange info)
    {
        m_Uid = uid;
        // An already open panel just redraws with the new uid and returns without reopening.
        if (eUIState == EUIState.Open)
        {
            Refresh();
            return;
        }
        base.Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Gold.onClick.AddListener(() => Exchange(PROTO_CURRENCY.PROTO_CURRENCY_GOLD));
        m_Btn_Crystal.onClick.AddListener(() => Exchange(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL));
        Refresh();
    }

    protected override void OnDestroy()
    {
    }

    private void Refresh()
    {
        var role = RoleManager.Instance;
        // N0 prints whole numbers with group separators, so 1234567 gold and 250 crystal show as
        // 1,234,567 / 250 in a culture that groups with commas.
        m_Txt_Have.text = string.Format("{0:N0} / {1:N0}", role.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD), role.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL));
    }

    /// <summary> Sends the typed amount of currency; false when the amount is refused. </summary>
    public bool Exchange(PROTO_CURRENCY currency)
    {
        // Example: holding 500 gold, typing 600 or 0 is refused with a tip and returns false,
        // while typing 200 sends a request for 200 gold.
        int num = m_Inp_Num.text.ToInt(0);
        if (num <= 0 || num > RoleManager.Instance.GetCurrenyNum(m_Uid, currency))
        {
            Manager<NotifyManager>.Instance.Tip("数量不足");
            return false;
        }
        // The check uses the chosen currency's own balance, so the same amount may pass for gold
        // and fail for crystal.
        RoleManager.Instance.SendCurrencyExchange(m_Uid, "货币兑换", currency, num);
        return true;
    }
}
