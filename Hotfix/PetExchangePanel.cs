/*
 * Drives a pet exchange screen: a left list of exchange configs, and a right list of the material
 * pets that the selected config costs. Picking a uid in the Com_Mulit header stores the uid,
 * points the currency display at it and rebuilds the left list, which reselects the current entry
 * and reloads the right list. Right cells write the pet index chosen for each material into the
 * shared m_PetIndexDic, and the exchange button sends those indices together with the selected
 * config's Id. Cell wrappers are cached by GameObject instance id because the loop scrolls reuse
 * cell objects.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using cfg;
using cfg.Pet;

public class PetExchangePanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petexchangepanel.prefab";

	///////////////////////////////////Avoid Edit below code by manual//////////////////////////////////
    public ReferenceCollector collector;
	public CustomButton m_Btn_Close;
	public TextMeshProUGUI m_Txt_Title;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public LoopGridScroll m_GRoll_LeftScrollView;
	public Com_PetExchangeTemplate m_Com_PetExchangeTemplate;
	public LoopGridScroll m_GRoll_RightScrollView;
	public Com_PetExchangeTemplate2 m_Com_PetExchangeTemplate2;
	public CustomButton m_Btn_AutoInput;
	public CustomButton m_Btn_Exchange;
	public GameObject m_Obj_Tip;
	public CustomButton m_Btn_TipClose;
	public CustomButton m_Btn_TipCancel;
	public CustomButton m_Btn_TipConfirm;
	public Com_Currency m_Currency;
#region General Codes
        public string GetResPath()
        {
            return RESPATH;
        }

        /// <summary>
        /// Does nothing when the object has no ReferenceCollector, so the fields stay unset.
        /// </summary>
        public void InitGeneralObjects(GameObject collectorObj)
        {
            var collector = collectorObj.GetComponent<ReferenceCollector>();
            if (collector != null)
            {
                this.InitGeneralObjects(collector);
            }
        }
		
		/// <summary>
		/// Each slot of ReferenceMap is read by fixed position, so this order must match the
		/// prefab's collector list; a mismatch makes the `as` casts yield null.
		/// </summary>
		public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objs = collector.ReferenceMap;
            m_Btn_Close = objs[0] as CustomButton;
            m_Txt_Title = objs[1] as TextMeshProUGUI;
            m_Obj_TabList = objs[2] as GameObject;
			m_Tog_Tab_1 = objs[3] as CustomToggle;
			m_Tog_Tab_2 = objs[4] as CustomToggle;
			m_Tog_Tab_3 = objs[5] as CustomToggle;
			m_Tog_Tab_4 = objs[6] as CustomToggle;
			m_Tog_Tab_5 = objs[7] as CustomToggle;
			m_Com_Mulit = new Com_Mulit();
			m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
            m_Obj_Default = objs[9] as GameObject;
            m_GRoll_LeftScrollView = objs[10] as LoopGridScroll;
			m_Com_PetExchangeTemplate = new Com_PetExchangeTemplate();
			m_Com_PetExchangeTemplate.InitGeneralObjects(objs[11] as ExportUI);
            m_GRoll_RightScrollView = objs[12] as LoopGridScroll;
			m_Com_PetExchangeTemplate2 = new Com_PetExchangeTemplate2();
			m_Com_PetExchangeTemplate2.InitGeneralObjects(objs[13] as ExportUI);
            m_Btn_AutoInput = objs[14] as CustomButton;
            m_Btn_Exchange = objs[15] as CustomButton;
            m_Obj_Tip = objs[16] as GameObject;
            m_Btn_TipClose = objs[17] as CustomButton;
            m_Btn_TipCancel = objs[18] as CustomButton;
            m_Btn_TipConfirm = objs[19] as CustomButton;
			m_Currency = new Com_Currency();
			m_Currency.InitGeneralObjects(objs[20] as ExportUI);
        }

        public void ClearGeneralObjects()
        {
            collector = null;
            m_Btn_Close = null;
            m_Txt_Title = null;
            m_Obj_TabList = null;
			m_Tog_Tab_1 = null;
			m_Tog_Tab_2 = null;
			m_Tog_Tab_3 = null;
			m_Tog_Tab_4 = null;
			m_Tog_Tab_5 = null;
			m_Com_Mulit.ClearGeneralObjects();
            m_Com_Mulit = null;
            m_Obj_Default = null;
            m_GRoll_LeftScrollView = null;
			m_Com_PetExchangeTemplate.ClearGeneralObjects();
            m_Com_PetExchangeTemplate = null;
            m_GRoll_RightScrollView = null;
			m_Com_PetExchangeTemplate2.ClearGeneralObjects();
            m_Com_PetExchangeTemplate2 = null;
            m_Btn_AutoInput = null;
            m_Btn_Exchange = null;
            m_Obj_Tip = null;
            m_Btn_TipClose = null;
            m_Btn_TipCancel = null;
            m_Btn_TipConfirm = null;
			m_Currency.ClearGeneralObjects();
            m_Currency = null;
        }
#endregion

	///////////////////////////////////Avoid Edit Above Code By Manual//////////////////////////////////
	private List<PetExchangeConfig> m_Config;
	/// <summary>
	/// Keyed by cell GameObject instance id so that a recycled cell reuses its wrapper instead of
	/// creating a new one.
	/// </summary>
	private Dictionary<int, Com_PetExchangeTemplate> m_LeftDic;
	private Dictionary<int, Com_PetExchangeTemplate2> m_RightDic;
	/// <summary>
	/// Index into m_Config; it survives a uid change, so RefreshLeft reselects the same config.
	/// </summary>
	private int m_LeftSelectIndex;
	private string m_Uid;
	///<summary>
	///缓存每个材料对应的petIndex，key：材料petId，value：宠物index
	///</summary>
	private Dictionary<int, int> m_PetIndexDic;
	public PetExchangePanel() : 
			base(EUILayer.VeryBottom, EUIRepelType.NoShow, EUIRepelType.NoClickEscClose | EUIRepelType.NoClickMaskClose)
	{
	    customRepelGroupId = 511;
	}

	/// <summary>
	/// Listeners and the scroll callbacks are set before m_Com_Mulit.Init, so the uid callback can
	/// fill both lists.
	/// </summary>
	protected override void OnShow()
	{
		m_Txt_Title.text = "宠物兑换";
        m_Btn_Close.onClick.AddListener(this.Close);
        m_Btn_Exchange.onClick.AddListener(OnClickExchangeCallback);
		m_Btn_AutoInput.onClick.AddListener(OnClickAutoInputCallback);
		m_Config = Manager<ConfigManager>.Instance.GetTbPetExchangeConfig().DataList;
		m_LeftDic = new Dictionary<int, Com_PetExchangeTemplate>();
		m_RightDic = new Dictionary<int, Com_PetExchangeTemplate2>();
		m_PetIndexDic = new Dictionary<int, int>();
		m_LeftSelectIndex = 0;
		m_GRoll_LeftScrollView.OnCellValid = OnLeftCellValidCallback;
		m_GRoll_RightScrollView.OnCellValid = OnRightCellValidCallback;
		m_Com_Mulit.Init(OnChangeUid, "", true);
	}

	/// <summary>
	/// Releases every cached cell wrapper that the scroll callbacks created while the panel was
	/// shown.
	/// </summary>
	protected override void OnDestroy()
	{
		foreach (var item in m_LeftDic)
		{
			item.Value.ClearGeneralObjects();
		}
		m_LeftDic.Clear();
		m_LeftDic = null;
		foreach (var item in m_RightDic)
		{
			item.Value.ClearGeneralObjects();
		}
		m_RightDic.Clear();
		m_RightDic = null;
		m_PetIndexDic.Clear();
		m_PetIndexDic = null;
	}

	private void OnChangeUid(string uid)
	{
		m_Uid = uid;
		m_Currency.SetUid(m_Uid);
		RefreshLeft();
	}

	/// <summary>
	/// Dropping the chosen materials first keeps pet indices picked under the previous uid from
	/// being sent.
	/// </summary>
	public void RefreshLeft()
	{
		m_PetIndexDic.Clear();
		m_GRoll_LeftScrollView.Load(m_Config.Count, 0);
		// Reapplies the selection so the highlight and the right list match the reloaded data.
		OnClickLeftItemCallback(m_LeftSelectIndex);
	}

	private void OnLeftCellValidCallback(int rIndex, GameObject rObj)
	{
		var rInstanceId = rObj.GetInstanceID();
		if (!m_LeftDic.ContainsKey(rInstanceId))
		{
			var item = new Com_PetExchangeTemplate();
			item.InitGeneralObjects(rObj);
			m_LeftDic.Add(rInstanceId, item);
		}
		// Rebinds on every call, since a reused cell may have shown a different config row before.
		m_LeftDic[rInstanceId].SetData(m_Config[rIndex], rIndex, OnClickLeftItemCallback);
		m_LeftDic[rInstanceId].SetSelect(m_LeftSelectIndex == rIndex);
	}

	/// <summary>
	/// Material choices are cleared only when the selection moves to another config; clicking the
	/// same row keeps them while the right list reloads.
	/// </summary>
	private void OnClickLeftItemCallback(int rIndex)
	{
		if (m_LeftSelectIndex != rIndex)
		{
			m_PetIndexDic.Clear();
		}
		m_LeftSelectIndex = rIndex;
		// Only wrappers already cached are updated; cells shown later get their state from
		// OnLeftCellValidCallback.
		foreach (var item in m_LeftDic.Values)
		{
			item.SetSelect(item.m_Index == rIndex);
		}
		m_GRoll_RightScrollView.Load(m_Config[rIndex].Cost.Count, 0);
	}

	private void OnRightCellValidCallback(int rIndex, GameObject rObj)
	{
		var rInstanceId = rObj.GetInstanceID();
		if (!m_RightDic.ContainsKey(rInstanceId))
		{
			var item = new Com_PetExchangeTemplate2();
			item.InitGeneralObjects(rObj);
			m_RightDic.Add(rInstanceId, item);
		}
		var petId = GetPetID(rIndex);
		// The shared m_PetIndexDic is passed so the cell can show which pet is already picked for
		// its material.
		m_RightDic[rInstanceId].SetData(petId, m_Uid, m_PetIndexDic, OnRightCallback);
	}

	/// <summary>
	/// Stores the latest pick, so choosing again for the same material petId replaces the earlier
	/// index rather than adding a second entry.
	/// </summary>
	private void OnRightCallback(int petId, int index)
	{
		if (m_PetIndexDic.ContainsKey(petId))
		{
			m_PetIndexDic[petId] = index;
		}
		else
		{
			m_PetIndexDic.Add(petId, index);
		}
	}

	/// <summary>
	/// Returns the key at position rIndex of the selected config's Cost, in that collection's
	/// enumeration order. For example, with Cost keys enumerated as 1001 then 1005, rIndex 1 gives
	/// 1005. An index past the end gives 0.
	/// </summary>
	private int GetPetID(int rIndex)
	{
		var petId = 0;
		var dic = m_Config[m_LeftSelectIndex].Cost;
		var i = 0;
		foreach (var item in dic)
		{
			if (i == rIndex)
			{
				petId = item.Key;
				break;
			}
			i++;
		}
		return petId;
	}

	/// <summary>
	/// Sends one pet index per material that has a pick. Materials with no pick add nothing to the
	/// list.
	/// </summary>
	private void OnClickExchangeCallback()
	{
		var list = new List<int>();
		foreach (var item in m_PetIndexDic.Values)
		{
			list.Add(item);
		}
		Manager<PetManager>.Instance.SendPetExchange(m_Uid, "兑换宠物", m_Config[m_LeftSelectIndex].Id, list);
	}

	/// <summary>
	/// For each cached right cell, the first pet of the uid with a positive useFlag and a matching
	/// Id is selected through the cell's own callback, which also records it in m_PetIndexDic.
	/// </summary>
	private void OnClickAutoInputCallback()
	{
		var petList = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
		foreach (var item in m_RightDic)
		{
			foreach (var pet in petList)
			{
				// Null entries and pets whose useFlag is zero or less are never auto-picked.
				if (pet == null || pet.useFlag <= 0)
				{
					continue;
				}
				if (pet.data.Id == item.Value.m_PetId)
				{
					item.Value.OnSelectPetCallback(pet.data.Index);
					break;
				}
			}
		}
	}
}
