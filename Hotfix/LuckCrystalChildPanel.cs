/*
 * Shows a ten-slot reward preview for a Proto_SC_CrystalHouse with single and tenfold open
 * buttons. Callers pass the house info and the cost to Open, which stores them before calling
 * base.Open. OnShow gathers the ten slot components into m_LuckItems, wires the buttons and
 * renders through RefreshUI. The open buttons only invoke the Action<int> set through SetCallback,
 * passing 1 or 10, and the owner pushes new data through Refresh. Clicking a slot asks ItemManager
 * to show that reward's details.
 */
using cfg;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 幸运水晶窗口
/// </summary>
public class LuckCrystalChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/luckcrystalpanel/luckcrystalchildpanel.prefab";

    public ReferenceCollector collector;

    public Button m_Btn_Background;
    public GameObject m_Obj_Main;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem1;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem2;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem3;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem4;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem5;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem6;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem7;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem8;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem9;
    public Com_LuckCrystalItem m_Com_LuckCrystalItem10;
    public CustomButton m_Btn_Close;
    public Com_Money m_Com_MoneyOne;
    public Com_Money m_Com_MoneyTen;
    public CustomButton m_Btn_OpenOne;
    public CustomButton m_Btn_OpenTen;

    /// <summary>
    /// Taken from info.KUid in Open and passed to both money widgets; Refresh does not change it.
    /// </summary>
    private string m_Uid;
    private Proto_SC_CrystalHouse m_Info;
    private Com_LuckCrystalItem[] m_LuckItems;
    /// <summary>
    /// Price of a single open. Type selects how the money widgets render it, and the tenfold button
    /// shows Count * 10.
    /// </summary>
    private Award_s m_GetCost;
    /// <summary>
    /// Null until SetCallback is called; the open buttons use ?.Invoke, so clicks before that do
    /// nothing.
    /// </summary>
    private Action<int> m_Callback;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Indices 0–16 are positional: 2–11 are the ten reward slots in order, and 13–14 are the
        // two money widgets.
        var objs = collector.ReferenceMap;

        this.m_Btn_Background = (objs[0] as Button);
        this.m_Obj_Main = (objs[1] as GameObject);

        this.m_Com_LuckCrystalItem1 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem1.InitGeneralObjects(objs[2] as ExportUI);

        this.m_Com_LuckCrystalItem2 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem2.InitGeneralObjects(objs[3] as ExportUI);

        this.m_Com_LuckCrystalItem3 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem3.InitGeneralObjects(objs[4] as ExportUI);

        this.m_Com_LuckCrystalItem4 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem4.InitGeneralObjects(objs[5] as ExportUI);

        this.m_Com_LuckCrystalItem5 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem5.InitGeneralObjects(objs[6] as ExportUI);

        this.m_Com_LuckCrystalItem6 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem6.InitGeneralObjects(objs[7] as ExportUI);

        this.m_Com_LuckCrystalItem7 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem7.InitGeneralObjects(objs[8] as ExportUI);

        this.m_Com_LuckCrystalItem8 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem8.InitGeneralObjects(objs[9] as ExportUI);

        this.m_Com_LuckCrystalItem9 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem9.InitGeneralObjects(objs[10] as ExportUI);

        this.m_Com_LuckCrystalItem10 = new Com_LuckCrystalItem();
        m_Com_LuckCrystalItem10.InitGeneralObjects(objs[11] as ExportUI);

        this.m_Btn_Close = (objs[12] as CustomButton);

        this.m_Com_MoneyOne = new Com_Money();
        m_Com_MoneyOne.InitGeneralObjects(objs[13] as ExportUI);

        this.m_Com_MoneyTen = new Com_Money();
        m_Com_MoneyTen.InitGeneralObjects(objs[14] as ExportUI);

        this.m_Btn_OpenOne = (objs[15] as CustomButton);
        this.m_Btn_OpenTen = (objs[16] as CustomButton);
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Btn_Background = null;
        m_Obj_Main = null;

        m_Com_LuckCrystalItem1.ClearGeneralObjects();
        m_Com_LuckCrystalItem1 = null;

        m_Com_LuckCrystalItem2.ClearGeneralObjects();
        m_Com_LuckCrystalItem2 = null;

        m_Com_LuckCrystalItem3.ClearGeneralObjects();
        m_Com_LuckCrystalItem3 = null;

        m_Com_LuckCrystalItem4.ClearGeneralObjects();
        m_Com_LuckCrystalItem4 = null;

        m_Com_LuckCrystalItem5.ClearGeneralObjects();
        m_Com_LuckCrystalItem5 = null;

        m_Com_LuckCrystalItem6.ClearGeneralObjects();
        m_Com_LuckCrystalItem6 = null;

        m_Com_LuckCrystalItem7.ClearGeneralObjects();
        m_Com_LuckCrystalItem7 = null;

        m_Com_LuckCrystalItem8.ClearGeneralObjects();
        m_Com_LuckCrystalItem8 = null;

        m_Com_LuckCrystalItem9.ClearGeneralObjects();
        m_Com_LuckCrystalItem9 = null;

        m_Com_LuckCrystalItem10.ClearGeneralObjects();
        m_Com_LuckCrystalItem10 = null;

        m_Btn_Close = null;

        m_Com_MoneyOne.ClearGeneralObjects();
        m_Com_MoneyOne = null;

        m_Com_MoneyTen.ClearGeneralObjects();
        m_Com_MoneyTen = null;

        m_Btn_OpenOne = null;
        m_Btn_OpenTen = null;
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    /// <param name="ui"></param>
    /// <param name="trans"></param>
    /// <param name="info"></param>
    /// <param name="cost"></param>
    public void Open(UIBase ui, Transform trans, Proto_SC_CrystalHouse info, Award_s cost)
    {
        // Set before base.Open so RefreshUI, run from OnShow, finds them in place; a null info
        // throws here on info.KUid.
        m_Info = info;
        m_Uid = info.KUid;
        m_GetCost = cost;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // Array order fixes slot order: position i here is index i into m_Info.Items in both
        // RefreshUI and OnClickAward.
        m_LuckItems = new Com_LuckCrystalItem[10] { m_Com_LuckCrystalItem1, m_Com_LuckCrystalItem2, m_Com_LuckCrystalItem3, m_Com_LuckCrystalItem4, m_Com_LuckCrystalItem5, m_Com_LuckCrystalItem6, m_Com_LuckCrystalItem7, m_Com_LuckCrystalItem8, m_Com_LuckCrystalItem9, m_Com_LuckCrystalItem10 };
        ///关闭界面
        m_Btn_Close.onClick.AddListener(() => { SetHide(true); });
        for (int i = 0; i < m_LuckItems.Length; i++)
        {
            // Copies the loop variable because a for-loop lambda captures the single shared i;
            // without the copy, every slot would report 10 when clicked.
            var index = i;
            m_LuckItems[index].m_Com_Item.m_Button.onClick.AddListener(() => OnClickAward(index));
        }

        m_Btn_OpenOne.onClick.AddListener(() => { m_Callback?.Invoke(1); });
        m_Btn_OpenTen.onClick.AddListener(() => { m_Callback?.Invoke(10); });
        RefreshUI();
    }

    /// <summary>
    /// Only m_Info and m_Callback are cleared; m_GetCost, m_Uid and m_LuckItems keep their values.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;
        m_Callback = null;
    }

    private void RefreshUI()
    {
        // Type 1 passes the cost Id to SetItem, and Type 3 casts it to PROTO_CURRENCY for SetData;
        // any other Type leaves both money widgets unchanged. For example, Count 5 shows 5 on the
        // single button and 50 on the tenfold one.
        if (m_GetCost.Type == 1)
        {
            m_Com_MoneyOne.SetItem(m_GetCost.Id, m_GetCost.Count, "#77C200", "#FF7E56", true, m_Uid);
            m_Com_MoneyTen.SetItem(m_GetCost.Id, m_GetCost.Count * 10, "#77C200", "#FF7E56", true, m_Uid);
        }
        else if (m_GetCost.Type == 3)
        {
            m_Com_MoneyOne.SetData(m_Uid, (PROTO_CURRENCY)m_GetCost.Id, m_GetCost.Count, true, "#77C200", "#FF7E56");
            m_Com_MoneyTen.SetData(m_Uid, (PROTO_CURRENCY)m_GetCost.Id, m_GetCost.Count * 10, true, "#77C200", "#FF7E56");
        }
        for (int i = 0; i < m_LuckItems.Length; i++)
        {
            var index = i;
            // Slots past the item count are hidden: with 7 items, slots 0–6 show and 7–9 hide.
            // Items beyond the tenth are never displayed.
            if (index < m_Info.Items.Count)
            {
                var item = m_Info.Items[index].Item;
                m_LuckItems[index].m_Com_Item.SetData(item, isNum: true, isName: true);
                m_LuckItems[index].m_Txt_Name.text = item.Name;
                m_LuckItems[index].collector.gameObject.SetActive(true);
            }
            else
            {
                m_LuckItems[index].collector.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 点击道具
    /// </summary>
    /// <param name="index"></param>
    private void OnClickAward(int index)
    {
        // Indexes m_Info.Items directly. This relies on only visible slots being clickable, and
        // those satisfy index < Items.Count as of the last RefreshUI.
        Manager<ItemManager>.Instance.ShowItem(m_Info.Items[index].Item, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE);
    }

    public void SetCallback(Action<int> callback)
    {
        m_Callback = callback;
    }

    /// <summary>
    /// Must run after OnShow has built m_LuckItems, since RefreshUI iterates that array; the cost
    /// and uid from Open are kept.
    /// </summary>
    public void Refresh(Proto_SC_CrystalHouse info)
    {
        m_Info = info;
        RefreshUI();
    }
}
