/*
 * Lets the player edit the drop blacklist received in a Proto_SC_DropItemBlock, with one toggle
 * per block drop config entry and a master switch. The toggles and the switch write straight into
 * that message object. OnDestroy sends the whole object back through ItemManager, so edits are
 * sent only when the panel closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using TMPro;

/// <summary>
/// 掉落列表
/// </summary>
public class DropBlacklistPanel:UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/dropblacklistpanel.prefab";

	public ReferenceCollector collector;
	public CustomButton m_Btn_Background; /*generate*/
	public TextMeshProUGUI m_Txt_Title; /*generate*/
	public CustomButton m_Btn_Close; /*generate*/
	public Toggle m_UTog_Switch; /*generate*/
	public LoopGridScroll m_GRoll_ScrollView; /*generate*/
	public Com_PageToggle m_Com_PageToggle; /*generate*/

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

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;

		var objs = collector.ReferenceMap;
		this.m_Btn_Background = objs[0] as CustomButton;
		this.m_Txt_Title = objs[1] as TextMeshProUGUI;
		this.m_Btn_Close = objs[2] as CustomButton;
		this.m_UTog_Switch = objs[3] as Toggle;
		this.m_GRoll_ScrollView = objs[4] as LoopGridScroll;
		this.m_Com_PageToggle = new global::Com_PageToggle();
		this.m_Com_PageToggle.InitGeneralObjects(objs[5] as ExportUI);
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		this.m_Btn_Background = null;
		this.m_Txt_Title = null;
		this.m_Btn_Close = null;
		this.m_UTog_Switch = null;
		this.m_GRoll_ScrollView = null;
		this.m_Com_PageToggle.ClearGeneralObjects();
		this.m_Com_PageToggle = null;
	}

    public DropBlacklistPanel() : base(EUILayer.Panel, EUIRepelType.CloseLayer, EUIRepelType.NONE)
    {
        customRepelGroupId = 511;
    }

    /// <summary>
    /// Config rows in grid cell order; cell index i shows m_BlackConfig[i].
    /// </summary>
    List<cfg.Item.BlockDropItemConfig> m_BlackConfig;
    /// <summary>
    /// One wrapper per cell GameObject, keyed by instance ID, because the loop grid reuses cell
    /// objects for different indices.
    /// </summary>
    Dictionary<int, Com_PageToggle> m_BtnsDict;
    
    Proto_SC_DropItemBlock m_Info;
    public void Open(Proto_SC_DropItemBlock info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnDestroy()
    {
        // Sent before m_Info is cleared below; the message is built from m_Info, so this order
        // matters.
        Manager<ItemManager>.Instance.SendDropBlacklistMsg("更新拦截",m_Info.KUid,m_Info);
        
        foreach (var item in m_BtnsDict.Values)
        {
            item.ClearGeneralObjects();
        }
        m_BtnsDict.Clear();
        m_BtnsDict = null;
        m_Info = null;
    }

    protected override void OnShow()
    {
        m_BlackConfig = Manager<cfg.ConfigManager>.Instance.GetTbBlockDropItemConfig().DataList;
        
        m_BtnsDict = new Dictionary<int, Com_PageToggle>();

        m_GRoll_ScrollView.OnCellValid = OnCellValid;
        m_GRoll_ScrollView.Load(m_BlackConfig.Count,0);

        m_UTog_Switch.isOn = m_Info.Open;
        m_UTog_Switch.onValueChanged.AddListener(OnChangeSwitch);
        
        m_Btn_Close.onClick.AddListener(Close);
    }

    /// <summary>
    /// Called by the grid when a cell object is shown for an index; it reuses or creates that
    /// cell's wrapper and rebinds its toggle to this config row.
    /// </summary>
    void OnCellValid(int index, GameObject obj)
    {
        var config = m_BlackConfig[index];

        int instanceId = obj.GetInstanceID();

        Com_PageToggle item;
        if (m_BtnsDict.ContainsKey(instanceId))
        {
            item = m_BtnsDict[instanceId];
        }
        else
        {
            item = new Com_PageToggle();
            item.InitGeneralObjects(obj);
            m_BtnsDict.Add(instanceId,item);
        }

        // Old listeners are removed before isOn is set, because setting isOn fires onValueChanged,
        // and a recycled cell's old handler would add or remove another row's Id.
        item.Toggle.onValueChanged.RemoveAllListeners();
        
        item.SetName(config.BlockStr);
        // A config counts as on when its Id is a key of BlockMap; this panel stores 1 as the
        // value.
        item.Toggle.isOn = m_Info.BlockMap.ContainsKey(config.Id);

        item.Toggle.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                m_Info.BlockMap.Add(config.Id,1);
            }
            else
            {
                m_Info.BlockMap.Remove(config.Id);
            }
        });
    }

    /// <summary>
    /// Only changes m_Info.Open, which is sent with the rest in OnDestroy.
    /// </summary>
    void OnChangeSwitch(bool ison)
    {
        m_Info.Open = ison;
    }
}
