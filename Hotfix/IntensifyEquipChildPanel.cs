/*
 * Runs the equipment intensify panel, with an item list on the left and a detail and cost view on
 * the right. Open stores the uid and server info. OnShow subscribes to MakeManager events, loads
 * the type-name table and builds the dropdown through RefreshLeft. Choosing a dropdown entry loads
 * that type's item IDs into a recycling grid and auto-selects the first; choosing an item resets
 * the picked equipment so RefreshRight shows a placeholder. Once the player submits a matching
 * piece through ItemSelectPanel, RefreshRight shows the current and next-level ranges and costs.
 * Intensify sends the request, and the returning Intensify event either refreshes the right side
 * or rebuilds the left.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using System.Linq;
using cfg.Item;

//------------------------------------------------------------------------------
// 此Cs代码由工具自动生成,任何对此Cs的手动修改都将被覆盖
// 工具版本：3.0.20210531
// Cs生成时间： 05/10/2021 16:38:42
//------------------------------------------------------------------------------

public class IntensifyEquipChildPanel : UIChild, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/intensifyequipchildpanel.prefab";
	//ExportUIType:Collector
	public ReferenceCollector collector;
	//ExportUIType:TMP_Dropdown
	public TMP_Dropdown m_Drd_ItemType;
	//ExportUIType:LoopGridScroll
	public LoopGridScroll m_GRoll_LeftView;
	//ExportUIType:Com_Item
	public Com_Item m_Com_Item;
	//ExportUIType:TextMeshProUGUI
	public TextMeshProUGUI m_Txt_Name;
	//ExportUIType:TextMeshProUGUI
	public TextMeshProUGUI m_Txt_Num;
	//ExportUIType:Image
	public Image m_Img_Slider;
	//ExportUIType:Com_Item
	public Com_Item m_Com_SelectItem;
	//ExportUIType:Com_Item
	public Com_Item m_Com_ConsumeItem;
	//ExportUIType:Com_Item
	public Com_Item m_Com_ConsumeItem1;
	//ExportUIType:Com_Money2
	public Com_Money2 m_Com_Money2;
	//ExportUIType:Collector
	public CustomButton m_Btn_Intensify;
	//ExportUIType:Toggle
	public Toggle m_Tog_HighOrder;
	//ExportUIType:TextMeshProUGUI
	public TextMeshProUGUI m_Txt_CurrIntensify;
	//ExportUIType:TextMeshProUGUI
	public TextMeshProUGUI m_Txt_NextIntensify;
	//ExportUIType:Com_IntensifyEquipTemplate
	public Com_IntensifyEquipTemplate m_Com_IntensifyEquipTemplateAttack;
	//ExportUIType:Com_IntensifyEquipTemplate
	public Com_IntensifyEquipTemplate m_Com_IntensifyEquipTemplateDefenc;
	//ExportUIType:Com_IntensifyEquipTemplate
	public Com_IntensifyEquipTemplate m_Com_IntensifyEquipTemplateAgility;
	//ExportUIType:Com_IntensifyEquipTemplate
	public Com_IntensifyEquipTemplate m_Com_IntensifyEquipTemplateMagic;
	//ExportUIType:Com_IntensifyEquipTemplate
	public Com_IntensifyEquipTemplate m_Com_IntensifyEquipTemplateRecovety;
	//ExportUIType:Collector
	public CustomButton m_Btn_MuBan;
	//ExportUIType:Com_TipBtn
	public Com_TipBtn m_Com_TipBtn;
	/// <summary>
	/// Uid used for PlayerDataHolder lookups and the intensify request. It is replaced when an
	/// Intensify event arrives for a different uid.
	/// </summary>
	private string m_Uid;
	/// <summary>
	/// Dropdown option i corresponds to key i + 1, so the keys must run 1..N in the same order the
	/// dictionary enumerates.
	/// </summary>
	private Dictionary<int, EquipPowerUpTypenameConfig> m_TypeNameDic;
	private List<int> m_IdList;
	/// <summary>
	/// Keyed by the cell GameObject's instance ID, so each recycled grid cell gets one Com_Item
	/// wrapper that is created once and reused.
	/// </summary>
	private Dictionary<int, Com_Item> m_ItemDic;
	/// <summary>
	/// Its Grid list holds the item indices that are accepted as intensify targets.
	/// </summary>
	private Proto_SC_ItemLevelUp m_Info;

	private ItemData m_ItemSelectData;      //装备
	private int m_SelectItemID;      //左侧选择
	private bool m_IsAdvanced;       //选择强化类型
	/// <summary>
	/// Row of the selected left item. Recycled cells compare against it to restore their highlight.
	/// </summary>
	private int m_selectIndex;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	/// <summary>
	/// Slots are read by fixed position, 0 to 20. Each Com_* field is a new wrapper initialised
	/// from an ExportUI slot, so it must be cleared in ClearGeneralObjects.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Drd_ItemType = objs[0] as TMP_Dropdown;
		m_GRoll_LeftView = objs[1] as LoopGridScroll;
		m_Com_Item = new Com_Item();
		m_Com_Item.InitGeneralObjects(objs[2] as ExportUI);
		m_Txt_Name = objs[3] as TextMeshProUGUI;
		m_Txt_Num = objs[4] as TextMeshProUGUI;
		m_Img_Slider = objs[5] as Image;
		m_Com_SelectItem = new Com_Item();
		m_Com_SelectItem.InitGeneralObjects(objs[6] as ExportUI);
		m_Com_ConsumeItem = new Com_Item();
		m_Com_ConsumeItem.InitGeneralObjects(objs[7] as ExportUI);
		m_Com_ConsumeItem1 = new Com_Item();
		m_Com_ConsumeItem1.InitGeneralObjects(objs[8] as ExportUI);
		m_Com_Money2 = new Com_Money2();
		m_Com_Money2.InitGeneralObjects(objs[9] as ExportUI);
		m_Btn_Intensify = objs[10] as CustomButton;
		m_Tog_HighOrder = objs[11] as Toggle;
		m_Txt_CurrIntensify = objs[12] as TextMeshProUGUI;
		m_Txt_NextIntensify = objs[13] as TextMeshProUGUI;
		m_Com_IntensifyEquipTemplateAttack = new Com_IntensifyEquipTemplate();
		m_Com_IntensifyEquipTemplateAttack.InitGeneralObjects(objs[14] as ExportUI);
		m_Com_IntensifyEquipTemplateDefenc = new Com_IntensifyEquipTemplate();
		m_Com_IntensifyEquipTemplateDefenc.InitGeneralObjects(objs[15] as ExportUI);
		m_Com_IntensifyEquipTemplateAgility = new Com_IntensifyEquipTemplate();
		m_Com_IntensifyEquipTemplateAgility.InitGeneralObjects(objs[16] as ExportUI);
		m_Com_IntensifyEquipTemplateMagic = new Com_IntensifyEquipTemplate();
		m_Com_IntensifyEquipTemplateMagic.InitGeneralObjects(objs[17] as ExportUI);
		m_Com_IntensifyEquipTemplateRecovety = new Com_IntensifyEquipTemplate();
		m_Com_IntensifyEquipTemplateRecovety.InitGeneralObjects(objs[18] as ExportUI);
		m_Btn_MuBan = objs[19] as CustomButton;
		m_Com_TipBtn = new Com_TipBtn();
		m_Com_TipBtn.InitGeneralObjects(objs[20] as ExportUI);
	}

	/// <summary>
	/// Clears each nested wrapper before dropping it. Cell wrappers in m_ItemDic are not touched
	/// here; OnDestroy handles them.
	/// </summary>
	public void ClearGeneralObjects()
	{
		collector = null;
		m_Drd_ItemType = null;
		m_GRoll_LeftView = null;
		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		m_Txt_Name = null;
		m_Txt_Num = null;
		m_Img_Slider = null;
		m_Com_SelectItem.ClearGeneralObjects();
		m_Com_SelectItem = null;
		m_Com_ConsumeItem.ClearGeneralObjects();
		m_Com_ConsumeItem = null;
		m_Com_ConsumeItem1.ClearGeneralObjects();
		m_Com_ConsumeItem1 = null;
		m_Com_Money2.ClearGeneralObjects();
		m_Com_Money2 = null;
		m_Btn_Intensify = null;
		m_Tog_HighOrder = null;
		m_Txt_CurrIntensify = null;
		m_Txt_NextIntensify = null;
		m_Com_IntensifyEquipTemplateAttack.ClearGeneralObjects();
		m_Com_IntensifyEquipTemplateAttack = null;
		m_Com_IntensifyEquipTemplateDefenc.ClearGeneralObjects();
		m_Com_IntensifyEquipTemplateDefenc = null;
		m_Com_IntensifyEquipTemplateAgility.ClearGeneralObjects();
		m_Com_IntensifyEquipTemplateAgility = null;
		m_Com_IntensifyEquipTemplateMagic.ClearGeneralObjects();
		m_Com_IntensifyEquipTemplateMagic = null;
		m_Com_IntensifyEquipTemplateRecovety.ClearGeneralObjects();
		m_Com_IntensifyEquipTemplateRecovety = null;
		m_Btn_MuBan = null;
		m_Com_TipBtn.ClearGeneralObjects();
		m_Com_TipBtn = null;
	}

	/// <summary>
	/// m_Uid and m_Info must be set before anything reads them; the selection filter and
	/// OnSelectCallback both dereference m_Info.Grid.
	/// </summary>
	public void Open(UIBase ui, Transform trans, string uid, Proto_SC_ItemLevelUp info)
	{
		m_Uid = uid;
		m_Info = info;
		Open(ui, trans);
	}

	/// <summary>
	/// Listeners are added on each show, and m_ItemDic is recreated, so earlier cell wrappers are
	/// no longer tracked.
	/// </summary>
	protected override void OnShow()
	{
		TrustEventHandle(Manager<MakeManager>.Instance.OnEvent.Add(OnEvent));

		m_TypeNameDic = Manager<cfg.ConfigManager>.Instance.GetTbEquipPowerUpTypenameConfig().DataMap;
		m_ItemDic = new Dictionary<int, Com_Item>();

		m_Drd_ItemType.onValueChanged.AddListener(OnDropdownValueChanged);
		m_GRoll_LeftView.OnCellValid = OnCellValidLefCallback;
		m_Tog_HighOrder.onValueChanged.AddListener(OnValueChangeHighOrderCallback);

		m_Btn_Intensify.onClick.AddListener(OnClickIntensifyCallback);
		m_Com_SelectItem.m_Button.onClick.AddListener(OnClickSelectItemCallback);
		m_Btn_MuBan.onClick.AddListener(OnClickMuBanCallback);

		m_IsAdvanced = false;
		// Without notify, so OnValueChangeHighOrderCallback does not run RefreshRight before
		// RefreshLeft has chosen an item.
		m_Tog_HighOrder.SetIsOnWithoutNotify(false);
		RefreshLeft();
	}

	/// <summary>
	/// Releases the cell wrappers created by OnCellValidLefCallback. m_ItemDic is null afterwards.
	/// </summary>
	protected override void OnDestroy()
	{
		foreach (var item in m_ItemDic)
		{
			item.Value.ClearGeneralObjects();
		}
		m_ItemDic.Clear();
		m_ItemDic = null;
	}

	/// <summary>
	/// Handles only Intensify results. For the same uid, RefreshRight redraws with the current
	/// selection kept; for another uid, the panel adopts the new uid and info and RefreshLeft
	/// resets to the first type and item.
	/// </summary>
	private void OnEvent(MAKE_TYPE_EVENT type, object _obj)
	{
		if (type == MAKE_TYPE_EVENT.Intensify)
		{
			Proto_SC_ItemLevelUp recv = (Proto_SC_ItemLevelUp)_obj;
			if (m_Uid == recv.KUid)
			{
				RefreshRight();
			}
			else
			{
				m_Uid = recv.KUid;
				m_Info = recv;
				RefreshLeft();
			}
		}
	}

	/// <summary>
	/// Adding to options does not raise onValueChanged, so the first type is loaded by calling
	/// OnDropdownValueChanged(0) directly.
	/// </summary>
	private void RefreshLeft()
	{
		m_Drd_ItemType.ClearOptions();
		foreach (var item in m_TypeNameDic)
		{
			m_Drd_ItemType.options.Add(new TMP_Dropdown.OptionData(item.Value.Type));
		}
		OnDropdownValueChanged(0);
	}

	/// <summary>
	/// Option index 0 reads table key 1, index 2 reads key 3. The first ID is then auto-selected,
	/// so a type with an empty ItemId list throws here.
	/// </summary>
	private void OnDropdownValueChanged(int rIndex)
	{
		m_IdList = m_TypeNameDic[rIndex + 1].ItemId;
		m_GRoll_LeftView.Load(m_IdList.Count, 0);
		OnClickItemCallback(m_IdList[0], 0);
	}

	/// <summary>
	/// Cells are recycled, so the wrapper is rebound on every call. RemoveAllListeners ensures the
	/// click captures only this row's itemId and rIndex. m_Index lets OnClickItemCallback update
	/// highlights without knowing the cell.
	/// </summary>
	private void OnCellValidLefCallback(int rIndex, GameObject rObj)
	{
		int instanceId = rObj.GetInstanceID();
		if (!m_ItemDic.ContainsKey(instanceId))
		{
			Com_Item com = new Com_Item();
			com.InitGeneralObjects(rObj);
			m_ItemDic.Add(instanceId, com);
		}
		int itemId = m_IdList[rIndex];
		m_ItemDic[instanceId].SetDataById(itemId, 1, false, true, true);
		m_ItemDic[instanceId].m_Button.onClick.RemoveAllListeners();
		m_ItemDic[instanceId].m_Button.onClick.AddListener(() => OnClickItemCallback(itemId, rIndex));
		m_ItemDic[instanceId].m_Index = rIndex;
		m_ItemDic[instanceId].m_Obj_Select.SetActive(m_selectIndex == rIndex);
	}

	/// <summary>
	/// Clearing m_ItemSelectData makes the right side show the placeholder for the newly chosen
	/// item until the player submits real equipment. The highlight loop reaches only wrappers
	/// created so far; off-screen rows pick up the highlight through m_selectIndex when they are
	/// revalidated.
	/// </summary>
	private void OnClickItemCallback(int itemID, int index)
	{
		m_SelectItemID = itemID;
		m_selectIndex = index;
		m_ItemSelectData = null;
		foreach (var item in m_ItemDic.Values)
		{
			item.m_Obj_Select.SetActive(item.m_Index == index);
		}
		RefreshRight();
	}

	/// <summary>
	/// Has two modes. With nothing selected, it shows zeros and the add slot. Otherwise it looks up
	/// the config for level LevelUpCount + 1 under m_SelectItemID. When that config exists, the
	/// range comes from the first and last keys of AdvancedMap or NormalMap in enumeration order;
	/// with keys 5, 8 and 12, the text reads 5%~12%.
	/// </summary>
	private void RefreshRight()
	{
		EquipPowerUpConfig _config;
		if (m_ItemSelectData == null)
		{
			m_Com_ConsumeItem.SetEmpty(false);
			m_Com_Money2.SetHide(true);
			m_Com_ConsumeItem1.SetEmpty(false);

			m_Btn_Intensify.SetGray();

			// The DataMap indexer throws if m_SelectItemID is not in the item table.
			m_Txt_Name.text = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().DataMap[m_SelectItemID].Secretname ?? "";
			m_Txt_Num.text = "";
			m_Img_Slider.fillAmount = 0;
			m_Txt_CurrIntensify.text = string.Format("当前强化{0}%", 0);
			m_Txt_NextIntensify.text = string.Format("预计强化至{0}%~{1}%", 0, 0);

			m_Com_IntensifyEquipTemplateAttack.SetData("攻击", 0, 0, 0, 0);
			m_Com_IntensifyEquipTemplateDefenc.SetData("防御", 0, 0, 0, 0);
			m_Com_IntensifyEquipTemplateAgility.SetData("敏捷", 0, 0, 0, 0);
			m_Com_IntensifyEquipTemplateMagic.SetData("精神", 0, 0, 0, 0);
			m_Com_IntensifyEquipTemplateRecovety.SetData("回复", 0, 0, 0, 0);

			m_Com_SelectItem.SetAdd(true);
			m_Com_SelectItem.m_Txt_Name.text = string.Empty;
		}
		else
		{
			m_Txt_Name.text = string.Format("{0} Lv.{1}", m_ItemSelectData.data.Name, m_ItemSelectData.data.LevelUpCount);
			m_Txt_Num.text = string.Format("{0}%", m_ItemSelectData.data.LevelUpNum);
			// LevelUpNum is a percentage, so 45 gives a fill of 0.45.
			m_Img_Slider.fillAmount = m_ItemSelectData.data.LevelUpNum / 100f;
			m_Com_SelectItem.SetData(m_ItemSelectData, false, true, true);
			m_Txt_CurrIntensify.text = string.Format("当前强化{0}%", m_ItemSelectData.data.LevelUpNum);

			m_Btn_Intensify.SetNormal();

			if (Manager<MakeManager>.Instance.EquipLevelUpData[m_SelectItemID].TryGetValue(m_ItemSelectData.data.LevelUpCount + 1, out _config))
			{
				if (m_IsAdvanced)
				{
					int minKey = _config.AdvancedMap.First().Key;
					int maxKey = _config.AdvancedMap.Last().Key;
					m_Txt_NextIntensify.text = string.Format("预计强化至{0}%~{1}%", minKey, maxKey);
					m_Com_IntensifyEquipTemplateAttack.SetData("攻击", m_ItemSelectData.data.Equip.AttackPower, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
					m_Com_IntensifyEquipTemplateDefenc.SetData("防御", m_ItemSelectData.data.Equip.DefencePower, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
					m_Com_IntensifyEquipTemplateAgility.SetData("敏捷", m_ItemSelectData.data.Equip.Agility, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
					m_Com_IntensifyEquipTemplateMagic.SetData("精神", m_ItemSelectData.data.Equip.MagicPower, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
					m_Com_IntensifyEquipTemplateRecovety.SetData("回复", m_ItemSelectData.data.Equip.Recovery, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
				}
				else
				{
					int minKey = _config.NormalMap.First().Key;
					int maxKey = _config.NormalMap.Last().Key;
					m_Txt_NextIntensify.text = string.Format("预计强化至{0}%~{1}%", minKey, maxKey);
					m_Com_IntensifyEquipTemplateAttack.SetData("攻击", m_ItemSelectData.data.Equip.AttackPower, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
					m_Com_IntensifyEquipTemplateDefenc.SetData("防御", m_ItemSelectData.data.Equip.DefencePower, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
					m_Com_IntensifyEquipTemplateAgility.SetData("敏捷", m_ItemSelectData.data.Equip.Agility, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
					m_Com_IntensifyEquipTemplateMagic.SetData("精神", m_ItemSelectData.data.Equip.MagicPower, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
					m_Com_IntensifyEquipTemplateRecovety.SetData("回复", m_ItemSelectData.data.Equip.Recovery, minKey, maxKey, m_ItemSelectData.data.LevelUpNum);
				}
			}
			else
			{
				// When no next-level entry exists, the current level's config is used so the cost
				// section below still has data. This indexer throws if the current level is also
				// absent.
				_config = Manager<MakeManager>.Instance.EquipLevelUpData[m_SelectItemID][m_ItemSelectData.data.LevelUpCount];
				m_Txt_NextIntensify.text = string.Empty;
				m_Com_IntensifyEquipTemplateAttack.SetData("攻击", m_ItemSelectData.data.Equip.AttackPower, 0, 0, 0);
				m_Com_IntensifyEquipTemplateDefenc.SetData("防御", m_ItemSelectData.data.Equip.DefencePower, 0, 0, 0);
				m_Com_IntensifyEquipTemplateAgility.SetData("敏捷", m_ItemSelectData.data.Equip.Agility, 0, 0, 0);
				m_Com_IntensifyEquipTemplateMagic.SetData("精神", m_ItemSelectData.data.Equip.MagicPower, 0, 0, 0);
				m_Com_IntensifyEquipTemplateRecovety.SetData("回复", m_ItemSelectData.data.Equip.Recovery, 0, 0, 0);
			}

			// Type 1 entries fill the consume-item slot and type 3 entries fill the currency
			// display. If several entries share a type, only the last one remains shown.
			foreach (var item in _config.NormalCost)
			{
				if (item.Type == 1)
				{
					int count = PlayerDataHolder.GetItemCount(m_Uid, item.Id);
					m_Com_ConsumeItem.SetDataWithColor(item.Id, count, item.Count, "#E16427", "#5BA028", false);
					m_Com_ConsumeItem.m_Button.onClick.RemoveAllListeners();
					// The lambda captures this iteration's item, so the tip opens for the ID shown
					// in the slot.
					m_Com_ConsumeItem.m_Button.onClick.AddListener(() => Manager<ItemManager>.Instance.ShowItemTemplate(item.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false, 0));
				}
				else if (item.Type == 3)
				{
					m_Com_Money2.SetData(m_Uid, (PROTO_CURRENCY)item.Id, item.Count, "#8E460F", "#E16427");
				}
			}
			// Only the first advanced cost is read. It is shown whether or not the advanced toggle
			// is on, and an empty AdvancedICost list throws here.
			int itemCount = PlayerDataHolder.GetItemCount(m_Uid, _config.AdvancedICost[0].Id);
			m_Com_ConsumeItem1.SetDataWithColor(_config.AdvancedICost[0].Id, itemCount, _config.AdvancedICost[0].Count, "#E16427", "#5BA028", false);
			m_Com_ConsumeItem1.m_Button.onClick.RemoveAllListeners();
			m_Com_ConsumeItem1.m_Button.onClick.AddListener(() => Manager<ItemManager>.Instance.ShowItemTemplate(_config.AdvancedICost[0].Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false, 0));
		}
	}

	/// <summary>
	/// Returns early if the selector is already open. The filter lambda marks a backpack entry
	/// selectable only when its data index is in m_Info.Grid and its ID equals m_SelectItemID.
	/// </summary>
	private void OnClickSelectItemCallback()
	{
		ItemSelectPanel panel = UIManager.GetUIPanel<ItemSelectPanel>();
		if (panel.eUIState == EUIState.Show)
		{
			return;
		}
		panel.Open(m_Uid, "提 交", OnSelectCallback, (index) =>
		{
			ItemData item = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
			for (int i = 0; i < m_Info.Grid.Count; i++)
			{
				if (item.data != null && m_Info.Grid[i] == item.data.Index && m_SelectItemID == item.data.Id)
				{
					return true;
				}
			}
			return false;
		}, new Vector2(0f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), -1, false, false, null);
	}

	/// <summary>
	/// Re-runs the same Grid and ID test on the entry found by index. A match stores the entry and
	/// redraws the right side; otherwise the selection is cleared and a tip is shown, which is also
	/// what happens when Grid is empty.
	/// </summary>
	private void OnSelectCallback(int index)
	{
		ItemData item = GetItemDataFromBackpack(index);
		for (int i = 0; i < m_Info.Grid.Count; i++)
		{
			if (item.data != null && m_Info.Grid[i] == item.data.Index && m_SelectItemID == item.data.Id)
			{
				m_ItemSelectData = item;
				RefreshRight();
				return;
			}
		}
		m_ItemSelectData = null;
		Manager<NotifyManager>.Instance.Tip("请选择对应装备", false);
	}

	/// <summary>
	/// Returns the first non-null entry whose useFlag is not None and whose data.Index equals
	/// index, or null when none matches.
	/// </summary>
	private ItemData GetItemDataFromBackpack(int index)
	{
		List<ItemData> items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
		ItemData item = null;
		foreach (var _item in items)
		{
			if (_item != null && _item.useFlag != PlayerDataHolder.UseFlag.None)
			{
				if (_item.data.Index == index)
				{
					item = _item;
					break;
				}
			}
		}
		return item;
	}

	/// <summary>
	/// RefreshRight switches the predicted range between AdvancedMap and NormalMap based on this
	/// flag.
	/// </summary>
	private void OnValueChangeHighOrderCallback(bool ison)
	{
		m_IsAdvanced = ison;
		RefreshRight();
	}

	/// <summary>
	/// Ticket is 1 for advanced and 0 for normal. Nothing is sent until equipment has been
	/// submitted, and the result comes back through OnEvent as an Intensify event.
	/// </summary>
	private void OnClickIntensifyCallback()
	{
		if (m_ItemSelectData != null)
		{
			int ticket = m_IsAdvanced ? 1 : 0;
			Manager<MakeManager>.Instance.SendIntensifyEquipment(m_Uid, "强化装备", m_ItemSelectData.data.Index, ticket);
		}
	}

	/// <summary>
	/// Shows the detail view for the submitted equipment, and does nothing before a piece has been
	/// chosen.
	/// </summary>
	private void OnClickMuBanCallback()
	{
		if (m_ItemSelectData != null)
		{
			Manager<ItemManager>.Instance.ShowItem(m_ItemSelectData.data, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE, null, null);
		}
	}
}
