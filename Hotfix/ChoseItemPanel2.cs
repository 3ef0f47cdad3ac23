/*
 * Shows a list of items at a given position and, after a confirm dialog, passes the chosen item to
 * the caller's action and closes. Open stores the ChoseItemPanelData that OnShow, RefreshUI and
 * the click handlers read, and of the list types only listType 1, the repair list, is handled.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChoseItemPanel2 : UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/choseitempanel2.prefab";

	public ReferenceCollector collector;
	public Button m_Btn_Bg; /*generate*/
	public GameObject m_Obj_Main; /*generate*/
	public Com_Back m_Com_Back; /*generate*/
	public CustomButton m_Btn_Confirm; /*generate*/
    public CustomButton m_Btn_Close;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj) 
	{
		var _ec = collectorObj.GetComponent<ReferenceCollector>();
		if(_ec != null)
		{
			this.InitGeneralObjects(_ec);
		}
	}

	/// <summary>
	/// ReferenceMap entries 0 to 4 are read by position and must match the prefab collector's
	/// order.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;

		var objs = collector.ReferenceMap;
		this.m_Btn_Bg = objs[0] as Button;
		this.m_Obj_Main = objs[1] as GameObject;
		this.m_Com_Back = new global::Com_Back();
		this.m_Com_Back.InitGeneralObjects(objs[2] as ExportUI);
		this.m_Btn_Confirm = objs[3] as CustomButton;
		this.m_Btn_Close = objs[4] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		this.m_Btn_Bg = null;
		this.m_Obj_Main = null;
		this.m_Com_Back.ClearGeneralObjects();
		this.m_Com_Back = null;
		this.m_Btn_Confirm = null;
        this.m_Btn_Close = null;
    }

    public ChoseItemPanel2() : base(EUILayer.ExclusivePanel, GUIRepelTool.NONE, GUIRepelTool.NONE) { }
    
    private ChoseItemPanelData m_PanelData;
    //用来记录当前选中项
    int nowSelectIndex = -1;

    public void Open(ChoseItemPanelData data)
    {
        m_PanelData = data;
        Open();
    }
    
    protected override void OnDestroy()
    {
        nowSelectIndex = -1;
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(this.Close);
        m_Btn_Confirm.onClick.AddListener(OnClickSureBtn);
        
        // The main area is placed at the position the caller supplied in the panel data.
        m_Obj_Main.transform.rectTransform().anchoredPosition = m_PanelData.position;
        
        RefreshUI();
    }

    /// <summary>
    /// Set only for listType 1; they decide whether a selection opens an item tip and where it
    /// appears.
    /// </summary>
    bool showItemTip;
    Vector2 itemTipPos;
    void RefreshUI()
    {
        if (m_PanelData.listType == 1)
        {
            m_Com_Back.SetData(m_PanelData.itemListData,OnSelectItem);
            m_Btn_Confirm.Title.text = "修 理";

            showItemTip = true;
            itemTipPos = new Vector2(-252f, 0f);
        }
    }
    
    /// <summary>
    /// An index at or past the list length counts as no item: with 3 items, index 3 hides Confirm
    /// and shows Close, while indices 0 to 2 show Confirm and open the tip.
    /// </summary>
    void OnSelectItem(int index)
    {
        nowSelectIndex = index;

        bool showTip = nowSelectIndex < m_PanelData.itemListData.Count;
        m_Btn_Confirm.gameObject.SetActive(showTip);
        m_Btn_Close.gameObject.SetActive(!showTip);
        
        if (showTip && showItemTip)
        {
            var itemData = m_PanelData.itemListData[nowSelectIndex];
            Manager<ItemManager>.Instance.ShowItem(itemData, itemTipPos, Vector2.one*0.5f, Vector2.one*0.5f,
                ITEM_INFO_PANEL_TYPE.NONE);
        }
    }

    void OnClickSureBtn()
    {
        // Nothing is selected yet: shows a tip for the repair list and returns.
        if (nowSelectIndex == -1)
        {
            if (m_PanelData.listType == 1)
            {
                Manager<NotifyManager>.Instance.Tip("请选择要修理的装备");
            }
            return;
        }
        
        Proto_ItemData itemData = m_PanelData.itemListData[nowSelectIndex];
        
        if (m_PanelData.listType == 1)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("是否要为" + itemData.Name +  "进行修理?", "", RepairCallback);
        }
    }

    /// <summary>
    /// Runs when the message box is confirmed and reads nowSelectIndex again, so it uses the
    /// selection at confirm time, then closes.
    /// </summary>
    void RepairCallback()
    {
        var itemData = m_PanelData.itemListData[nowSelectIndex];
        m_PanelData.action?.Invoke(itemData);
        
        Close();
    }
}
