/*
 * Shows the monster collection book, grouped by tribe. Open stores the server's book data and
 * shows the panel. OnShow then groups the collection config by tribe in InitData, builds one
 * button per tribe, and calls RefreshUI. RefreshUI writes the totals and re-selects the current
 * tribe, which loads the grid and selects one entry. Selecting an entry shows its own attributes
 * and its bond group. PetManager events of type "同步列表" replace m_Info and redraw. The bond button
 * adds up the attributes of every collected entry and every fully collected bond, and shows them
 * in the attribute popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Events;
using Google.Protobuf.Collections;
using cfg.Pet;
using System;
using TMPro;

public partial class MonsterCollectionPanel : UIPanel, IUIGeneral
{
		/// <summary>
		/// Set by OnUidChange and sent with every book request; stays null until the multi selector
		/// reports a uid.
		/// </summary>
		private string m_Uid;
	//收藏数据配置
	Dictionary<int, List<PetCollectBookListConfig>> m_BaseConfig;

	//收藏数据
	Proto_SC_PetCollectBook m_Info;

	//种族数据
	Dictionary<int, Com_PetRaceButton> m_RaceButtons;

	//收藏每个item
	Dictionary<int, Com_MonsterCollectionItem> m_PetItemDic;

	//当前选中的种族
	int m_SelectRace;
	//当前选中的宠物ID
	int m_NowSelectPetID;
	//羁绊item
	List<Com_MonsterCollectionItem> m_BondList;

	//宠物总数
	int m_AllPetCount;

	/// <summary>
	/// True only from Open(info) until the end of OnShow, so OnUidChange skips its request while
	/// the data passed to Open is still fresh.
	/// </summary>
	bool isOpen;

	/// <summary>
	/// Position inside the selected tribe's list, not a pet id. It carries over when the tribe
	/// changes and is clamped in OnClickPageBtn.
	/// </summary>
	int m_SelectIndex;
	//属性列表
	List<Com_Attr> m_attrList;

	public MonsterCollectionPanel()
				: base(EUILayer.BeyondTouchLayer,
						  EUIRepelType.ProhibitionElement |
						  EUIRepelType.ProhibitionLayer |
						  EUIRepelType.SingletonPanel)
	{
				customRepelGroupId = 511;
	}


	//打开方法
	public void Open(Proto_SC_PetCollectBook info)
	{
				// Must be set before Open() shows the panel, because OnShow reaches RefreshUI,
				// which reads m_Info.PetIds.
				m_Info = info;
				isOpen = true;
				Open(); //具体逻辑
	}

	//显示之前被调用
	protected override void OnShow()
	{
				m_Txt_Title.text = "魔物收藏";//界面名字
				m_Btn_Close.onClick.AddListener(Close);
				m_Btn_Activate.onClick.AddListener(OnClickActivateCallback);
				m_Btn_Bond.onClick.AddListener(OnClickBondCallabck);
				m_Btn_AttrClose.onClick.AddListener(OnClickAttrCloseCallback);
				m_Btn_BondAttr.onClick.AddListener(OnClickBondAttrCallback);
				TrustEventHandle(Manager<PetManager>.Instance.OnEvent.Add(OnEvent));

				// Must run before RefreshLeftView and RefreshUI, which both read m_BaseConfig and
				// the initial m_SelectRace it sets.
				InitData();

				m_RaceButtons = new Dictionary<int, Com_PetRaceButton>();
				m_PetItemDic = new Dictionary<int, Com_MonsterCollectionItem>();
				m_attrList = new List<Com_Attr>();
				m_BondList = new List<Com_MonsterCollectionItem>();
				// The grid calls this for every cell it fills, so it is assigned before RefreshUI
				// first loads the grid.
				m_GRoll_MonsterView.OnCellValid = OnCellValidCallback;

				RefreshLeftView();
				RefreshUI();
				// If Init reports a uid at once, isOpen is still true and no request is sent; it
				// is cleared right after, so later uid changes do request the book.
				m_Com_Mulit.Init(OnUidChange, "", true);
				isOpen = false;
	}

	//销毁时被调用
	protected override void OnDestroy()
	{
				// Releases the wrappers created at runtime for race buttons, grid cells, bond
				// items and attribute rows, then drops the collections.
				m_BaseConfig.Clear();
				m_BaseConfig = null;

				m_Info = null;

				foreach (var item in m_RaceButtons)
				{
							item.Value.ClearGeneralObjects();
				}
				m_RaceButtons.Clear();
				m_RaceButtons = null;

				foreach (var item in m_PetItemDic)
				{
							item.Value.ClearGeneralObjects();
				}
				m_PetItemDic.Clear();
				m_PetItemDic = null;

				foreach (var item in m_BondList)
				{
							item.ClearGeneralObjects();
				}
				m_BondList.Clear();
				m_BondList = null;
				foreach (var item in m_attrList)
				{
							item.ClearGeneralObjects();
				}
				m_attrList.Clear();
				m_attrList = null;
	}
	/// <summary>
	/// Uid选择发生变法
	/// </summary>
	/// <param name="uid"></param>
	private void OnUidChange(string uid)
	{
				m_Uid = uid;
				m_Currency.SetUid(uid);
				if (!isOpen)
				{
							Manager<PetManager>.Instance.SendPetBook(m_Uid, "收藏列表", 0);
				}
	}
	/// <summary>
	/// 协议监听
	/// </summary>
	/// <param name="type"></param>
	/// <param name="obj"></param>
	private void OnEvent(PET_TYPE_EVENT type, object obj)
	{
				if (type == PET_TYPE_EVENT.PET_COLLECTION)
				{
							// Any PET_COLLECTION event replaces m_Info, but only Type "同步列表"
							// redraws; other types are still read later by clicks and the
							// attribute popup.
							m_Info = obj as Proto_SC_PetCollectBook;
							if (m_Info != null && m_Info.Type == "同步列表")
							{
										RefreshUI();
							}
				}
	}
	/// <summary>
	/// 初始化数据
	/// </summary>
	private void InitData()
	{
				// Groups entries by the ETTRIBE of the matching EnemyData record, keeping config
				// order inside each tribe. For example, ids A(tribe 2), B(tribe 1), C(tribe 2)
				// give {2:[A,C], 1:[B]}, and m_SelectRace starts at 2. m_AllPetCount counts every
				// entry.
				List<PetCollectBookListConfig> list = Manager<cfg.ConfigManager>.Instance.GetTbPetCollectBookListConfig().DataList;
				m_AllPetCount = list.Count;
				m_BaseConfig = new Dictionary<int, List<PetCollectBookListConfig>>();
				for (int i = 0; i < list.Count; i++)
				{
							var petData = Manager<PetManager>.Instance.EnemyData[list[i].Id];
							if (m_BaseConfig.ContainsKey(petData.ETTRIBE))
							{
										m_BaseConfig[petData.ETTRIBE].Add(list[i]);
							}
							else
							{
										List<PetCollectBookListConfig> newlist = new List<PetCollectBookListConfig>() { list[i] };
										m_BaseConfig.Add(petData.ETTRIBE, newlist);
							}
							if (i == 0) m_SelectRace = petData.ETTRIBE;
				}

				m_SelectIndex = 0;
	}
	/// <summary>
	/// 刷新种族按钮状态
	/// </summary>
	private void RefreshLeftView()
	{
				// Buttons are reused by tribe id. Missing ones are cloned from the template under
				// the left scroll content and get OnClickPageBtn as their click callback.
				foreach (var item in m_BaseConfig)
				{
							int raceId = item.Key;
							Com_PetRaceButton raceButton;
							if(m_RaceButtons.ContainsKey(raceId))
							{
										raceButton = m_RaceButtons[raceId];
							}
							else
							{
										raceButton = new Com_PetRaceButton();
										GameObject go = GameObject.Instantiate(m_Com_PetRaceButton.collector.gameObject, m_URollv_LeftBtns.content);
										raceButton.InitGeneralObjects(go);
										raceButton.SetClickCallBack(OnClickPageBtn);
										m_RaceButtons.Add(raceId, raceButton);
							}
							string name = Manager<PetManager>.Instance.GetTribe(raceId);
							raceButton.SetData(name, raceId);
							raceButton.collector.gameObject.SetActive(true);
				}
	}

	/// <summary>
	/// 刷新总数
	/// </summary>
	/// 
	private void RefreshUI()
	{
				// The multiplication comes before the integer division, so 7 of 30 shows "7/30"
				// and 7*100/30 = 23, giving "23%".
				m_Txt_CollectionNum.text = string.Format("{0}/{1}", m_Info.PetIds.Count, m_AllPetCount);
				m_Txt_Collection.text = string.Format("{0}%", m_Info.PetIds.Count * 100 / m_AllPetCount);
				// Re-selecting the current tribe reloads the grid and re-applies the selection.
				// This serves both the first show and every sync.
				OnClickPageBtn(m_SelectRace);
	}
	#region 收藏详情
	/// <summary>
	/// 点击按钮切换页面
	/// </summary>
	/// <param name="raceId"></param>
	private void OnClickPageBtn(int raceId)
	{
				// The old tribe button is cleared before the new one is marked, so m_RaceButtons
				// must hold both ids.
				if (m_SelectRace != -1)
				{
							m_RaceButtons[m_SelectRace].SetSelected(false);
				}
				m_SelectRace = raceId;
				m_RaceButtons[m_SelectRace].SetSelected(true);
				if (m_BaseConfig.ContainsKey(raceId))
				{
							// After the first load, refreshing keeps the scroll position instead
							// of jumping to the top.
							if (m_GRoll_MonsterView.IsLoad)
							{
										m_GRoll_MonsterView.LoadWithKeepScrollValue(m_BaseConfig[raceId].Count);
							}
							else
							{
										m_GRoll_MonsterView.Load(m_BaseConfig[raceId].Count);
							}
							// Clamps the kept index to the new tribe. With m_SelectIndex 5 and a
							// tribe of 3 entries, index 2 is selected.
							if (m_SelectIndex >= m_BaseConfig[raceId].Count)
							{
										OnClickCollectionCallback(m_BaseConfig[raceId].Count - 1);
							}
							else
							{
										OnClickCollectionCallback(m_SelectIndex);
							}
							
				}
	}
	private void OnCellValidCallback(int rIndex, GameObject rObJ)
	{
				// Cells are recycled GameObjects, so one wrapper per object is kept by instance id
				// and created the first time that object appears. rIndex indexes the selected
				// tribe's list.
				int instanceID = rObJ.GetInstanceID();
				if (!m_PetItemDic.ContainsKey(instanceID))
				{
							Com_MonsterCollectionItem item = new Com_MonsterCollectionItem();
							item.InitGeneralObjects(rObJ);
							m_PetItemDic.Add(instanceID, item);
				}
				var list = m_BaseConfig[m_SelectRace];
				bool collextState = GetCollectState(list[rIndex].Id);
				m_PetItemDic[instanceID].SetData(list[rIndex], rIndex, collextState, OnClickCollectionCallback);
				m_PetItemDic[instanceID].SetSelect(m_SelectIndex == rIndex);
	}

	/// <summary>
	/// 点击查看宠物详情
	/// </summary>
	private void OnClickCollectionCallback(int rIndex)
	{
				m_SelectIndex = rIndex;
				// Walks every wrapper, including recycled off-screen ones, and highlights by the
				// stored m_Index.
				foreach (var item in m_PetItemDic.Values)
				{
							item.SetSelect(item.m_Index == rIndex);
				}
				PetCollectBookListConfig petlistConfig = m_BaseConfig[m_SelectRace][rIndex];
				// m_NowSelectPetID is what the Activate button sends.
				PetCollectBookBondConfig bondConfig = Manager<cfg.ConfigManager>.Instance.GetTbPetCollectBookBondConfig().DataMap[petlistConfig.BondId];
				m_NowSelectPetID = petlistConfig.Id;
				StringBuilder sb1 = new StringBuilder();
				// Each attribute becomes its name plus a green "+value", with "%" when GetAttrName
				// reports a percentage. Entries are separated by two spaces, e.g. a flat 10 gives
				// "name <color=#5BA028>+10</color>  ".
				foreach (var val in petlistConfig.Attr)
				{
							string attrName = Manager<PlayerManager>.Instance.GetAttrName(val.Key, out bool baifen);
							if (baifen)
							{
										sb1.Append($"{attrName} <color=#5BA028>+{val.Value}%</color>  ");
							}
							else
							{
										sb1.Append($"{attrName} <color=#5BA028>+{val.Value}</color>  ");
							}
				}

				StringBuilder sb2 = new StringBuilder();
				foreach (var val in bondConfig.Attr)
				{
							string attrName = Manager<PlayerManager>.Instance.GetAttrName(val.Key, out bool baifen);
							if (baifen)
							{
										sb2.Append($"{attrName} <color=#5BA028>+{val.Value}%</color>  ");
							}
							else
							{
										sb2.Append($"{attrName} <color=#5BA028>+{val.Value}</color>  ");
							}
				}
				m_Txt_AttrBond.text = $"{sb2}";
				m_Txt_AttrOne.text = $"{sb1}";

				RefreshBond(bondConfig);
	}

	/// <summary>
	/// 刷新羁绊
	/// </summary>
	/// <param name="config"></param>
	private void RefreshBond(PetCollectBookBondConfig config)
	{
				// Pooled bond items are all hidden, then the first ids.Count are shown again.
				// Extra items are cloned from the template when the pool is short, and the pool
				// never shrinks.
				foreach (var item in m_BondList)
				{
							item.collector.gameObject.SetActive(false);
				}
				var ids = config.Pets;
				for (int i = 0; i < ids.Count; i++)
				{
							int tempIndex = i;
							Com_MonsterCollectionItem petItem;
							if (m_BondList.Count > i)
							{
										petItem = m_BondList[i];
							}
							else
							{
										petItem = new Com_MonsterCollectionItem();
										GameObject go = GameObject.Instantiate(m_Com_MonsterCollectionItemT.collector.gameObject, m_Tran_BondRoot);
										petItem.InitGeneralObjects(go);
										m_BondList.Add(petItem);
							}
							petItem.collector.gameObject.SetActive(true);
							// GetBondData returns null for ids missing from the list config. Bond
							// items get no click callback.
							petItem.SetData(GetBondData(ids[i]), tempIndex, GetCollectState(ids[i]), null);
				}
	}
	/// <summary>
	/// 获取羁绊数据
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	private PetCollectBookListConfig GetBondData(int id)
	{
				PetCollectBookListConfig config;
				var conis = Manager<cfg.ConfigManager>.Instance.GetTbPetCollectBookListConfig().DataMap;
				if (conis.ContainsKey(id))
				{
							config = conis[id];
				}
				else
				{
							config = null;
				}
				return config;
	}
	/// <summary>
	/// 获取对应的宠物是否已经收藏
	/// </summary>
	/// <param name="petID"></param>
	/// <returns></returns>
	private bool GetCollectState(int petID)
	{
				// Linear scan of the collected ids; it runs once per visible cell and per bond
				// member.
				bool state = false;
				var list = m_Info.PetIds;
				for (int i = 0; i < list.Count; i++)
				{
							if (list[i] == petID)
							{
										state = true;
										break;
							}
				}
				return state;
	}

	/// <summary>
	/// 激活宠物
	/// </summary>
	private void OnClickActivateCallback()
	{
				Manager<PetManager>.Instance.SendPetBook(m_Uid, "激活宠物", m_NowSelectPetID);
	}
	#endregion
	#region 收藏属性
	/// <summary>
	/// 点击显示属性界面
	/// </summary>
	private void OnClickBondCallabck()
	{
				// Adds up the values by attribute key over collected entries and then over active
				// bonds. For example, two entries giving X 5 each plus a bond giving X 3 make X
				// 13. Every id in PetIds must exist in the list config's DataMap.
				RepeatedField<int> ints = m_Info.PetIds;
				Dictionary<string, double> attrDic = new Dictionary<string, double>();
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < ints.Count; i++)
				{
							var dic = Manager<cfg.ConfigManager>.Instance.GetTbPetCollectBookListConfig().DataMap[ints[i]].Attr;
							foreach (var item in dic)
							{
										if (attrDic.ContainsKey(item.Key))
										{
													attrDic[item.Key] += item.Value;
										}
										else
										{
													attrDic.Add(item.Key, item.Value);
										}
							}
				}
				var actList = BondIsActivate();
				foreach (var act in actList)
				{
							var dic = Manager<cfg.ConfigManager>.Instance.GetTbPetCollectBookBondConfig().DataMap[act].Attr;
							foreach (var item in dic)
							{
										if (attrDic.ContainsKey(item.Key))
										{
													attrDic[item.Key] += item.Value;
										}
										else
										{
													attrDic.Add(item.Key, item.Value);
										}
							}
				}
				foreach (var item in m_attrList)
				{
							item.collector.gameObject.SetActive(false);
				}
				// Rows are pooled like the bond items and follow attrDic's enumeration order.
				int tempIndex = 0;
				foreach (var attr in attrDic)
				{
							Com_Attr comAttr;
							if (m_attrList.Count > tempIndex)
							{
										comAttr = m_attrList[tempIndex];
							}
							else
							{
										comAttr = new Com_Attr();
										GameObject go = GameObject.Instantiate(m_Com_Attr.collector.gameObject, m_Rollv_AttrView.content);
										comAttr.InitGeneralObjects(go);
										m_attrList.Add(comAttr);
							}
							comAttr.collector.gameObject.SetActive(true);
							// The attribute name goes on the row's root TextMeshProUGUI, and the
							// value goes in m_Txt_AttrNum1 with the same percent rule.
							comAttr.collector.GetComponent<TextMeshProUGUI>().text = Manager<PlayerManager>.Instance.GetAttrName(attr.Key, out bool baifen);
							comAttr.m_Txt_AttrNum1.text = baifen ? $"+{attr.Value}%" : $"+{attr.Value}";
							tempIndex++;
				}
				m_Obj_Attr.gameObject.SetActive(true);
	}

	/// <summary>
	/// 获取已激活的羁绊属性
	/// </summary>
	/// <returns></returns>
	private List<int> BondIsActivate()
	{
				List<int> list = new List<int>();
				var temp = Manager<cfg.ConfigManager>.Instance.GetTbPetCollectBookBondConfig().DataList;
				Dictionary<int, bool> dic = new Dictionary<int, bool>();
				// A lookup set of collected ids; TryAdd tolerates duplicates in PetIds.
				foreach (int i in m_Info.PetIds)
				{
							dic.TryAdd(i, true);
				}
				// A bond counts as active when every id in its Pets is collected, so a bond with
				// no Pets always counts.
				foreach (var item in temp)
				{
							bool isAll = true;
							foreach (var id in item.Pets)
							{
										if (!dic.ContainsKey(id))
										{
													isAll = false;
													break;
										}
							}
							if (isAll)
							{
										list.Add(item.Id);
							}
				}
				return list;
	}

	/// <summary>
	/// 关闭属性界面
	/// </summary>
	private void OnClickAttrCloseCallback()
	{
				m_Obj_Attr.gameObject.SetActive(false);
	}

	/// <summary>
	/// 显示或隐藏羁绊
	/// </summary>
	private void OnClickBondAttrCallback()
	{
				// Toggles the bond area on each click; the attribute popup is closed separately by
				// OnClickAttrCloseCallback.
				m_Tran_BondRoot.gameObject.SetActive(!m_Tran_BondRoot.gameObject.activeSelf);
	}
	#endregion
}
