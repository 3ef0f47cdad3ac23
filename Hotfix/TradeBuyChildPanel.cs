using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The trade buy part of an item or pet info screen (ITEM_INFO_SHOW_TYPE.TRADE_BUY), under its main object; it closes with its screen. The TradeData it is handed carries nothing in this version.
/// TradeSellChildPanel is the same part on its own view.
/// </summary>
public class TradeBuyChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/tradebuychildpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;

    public virtual string GetResPath()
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
        m_Btn_Close = objs[0] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
    }


    public void Open(UIBase ui, Transform trans, TradeData tradeData)
    {
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
    }

    protected override void OnDestroy()
    {
    }
}
