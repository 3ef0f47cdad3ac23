/*
 * Shows the two sides of a family battle and a recycled grid of player rows. When the player's
 * family is one of the two, it is always drawn as blue. InitGeneralObjects subscribes to
 * family-manager events, and every FamilyBattle event re-reads the battle info into the labels.
 * The grid callback binds each pooled row to one entry of m_Infos and opens a player info panel on
 * click. Cached row wrappers and the event subscription are released together in OnClear.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 模型自动生成，请勿修改此文件
/// </summary>
public class Com_FamilyBattleList : IUIGeneral
{
	#region Collector

	public ReferenceCollector collector;
	public LoopGridScroll m_GRoll_Main;
	public Com_TeamItem m_Com_TeamItem;
	public TMPro.TextMeshProUGUI m_Txt_BlueName;
	public TMPro.TextMeshProUGUI m_Txt_BluePeopleNum;
	public TMPro.TextMeshProUGUI m_Txt_RedName;
	public TMPro.TextMeshProUGUI m_Txt_RedPeopleNum;
	public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_familybattlelist.prefab";
	
	#endregion

	#region Ctor

	/// <summary>
	/// Row data, indexed by the grid's cell index in GRollCellValid.
	/// </summary>
	List<Proto_PlayerInfo> m_Infos;
	/// <summary>
	/// Row wrappers keyed by the row GameObject's hash code, so each pooled object keeps one
	/// Com_TeamItem that is reused as the grid scrolls.
	/// </summary>
	Dictionary<int, Com_TeamItem> m_Items;
	/// <summary>
	/// Subscription handle kept so OnClear can remove exactly this listener.
	/// </summary>
	MEventHandle m_Mevent;

	void OnInit()
	{
		m_Mevent = Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent);
		m_Items = new Dictionary<int, Com_TeamItem>();
		m_GRoll_Main.OnCellValid = GRollCellValid;
	}
	private void OnClear()
	{
		// Each cached row wrapper releases its references before the map is dropped.
		foreach (var v in m_Items)
		{
			v.Value.ClearGeneralObjects();
		}

		m_Items.Clear();
		m_Items = null;
		Manager<FamilyManager>.Instance.OnEvent.Remove(m_Mevent);
		m_Mevent = null;
		m_battleInfo = null;
		m_redData = null;
		m_blueData = null;

	}

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		var cte = collectorObj.GetComponent<ReferenceCollector>();
		if (cte != null)
		{
			InitGeneralObjects(cte);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var data = collector.ReferenceMap;
		m_GRoll_Main = data[0] as LoopGridScroll;
		m_Com_TeamItem = new Com_TeamItem();
		// Index 1 is the template row's exported UI, wrapped in its own Com_TeamItem.
		m_Com_TeamItem.InitGeneralObjects(data[1] as ExportUI);
		m_Txt_BlueName = data[2] as TMPro.TextMeshProUGUI;
		m_Txt_BluePeopleNum = data[3] as TMPro.TextMeshProUGUI;
		m_Txt_RedName = data[4] as TMPro.TextMeshProUGUI;
		m_Txt_RedPeopleNum = data[5] as TMPro.TextMeshProUGUI;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_GRoll_Main = null;
		m_Com_TeamItem.ClearGeneralObjects();
		m_Com_TeamItem = null;
		m_Txt_BlueName = null;
		m_Txt_BluePeopleNum = null;
		m_Txt_RedName = null;
		m_Txt_RedPeopleNum = null;
	}
	

	#endregion

	#region Callback

	Proto_SC_FamilyBattle m_battleInfo;
	Proto_FamilyBattleFamily m_blueData;
	Proto_FamilyBattleFamily m_redData;
	int m_redCount;
	int m_blueCount;

	public void RefreshData()
	{
		m_battleInfo = Manager<FamilyManager>.Instance.FamilyBattleInfo;
		// Only battle info of type 战场信息 updates the labels. Null or other-typed info leaves the
		// previous text in place.
		if (m_battleInfo != null && m_battleInfo.Type == "战场信息")
		{
			// Camp counts follow the family: A goes with BattleFamily[0] and B with
			// BattleFamily[1]. If the player is in family 1, the pair is swapped so blue is the
			// player's side. For example, with ACampCount 5 and BCampCount 8, blue shows 8 and red
			// shows 5.
			if (PlayerDataHolder.playerData.familyName == m_battleInfo.BattleFamily[0].FamilyName)
			{
				m_blueData = m_battleInfo.BattleFamily[0];
				m_redData = m_battleInfo.BattleFamily[1];
				m_blueCount = m_battleInfo.ACampCount;
				m_redCount = m_battleInfo.BCampCount;
			}
			else if (PlayerDataHolder.playerData.familyName == m_battleInfo.BattleFamily[1].FamilyName)
			{
				m_blueData = m_battleInfo.BattleFamily[1];
				m_redData = m_battleInfo.BattleFamily[0];
				m_blueCount = m_battleInfo.BCampCount;
				m_redCount = m_battleInfo.ACampCount;
			}
			else
			{
				// Player in neither family: keep the server order, with family 0 as blue.
				m_blueData = m_battleInfo.BattleFamily[0];
				m_redData = m_battleInfo.BattleFamily[1];
				m_blueCount = m_battleInfo.ACampCount;
				m_redCount = m_battleInfo.BCampCount;
			}
			m_Txt_BlueName.text = m_blueData.FamilyName;
			// The count gets the 人 suffix, so 12 is shown as 12人.
			m_Txt_BluePeopleNum.text = $"{m_blueCount}人";
			m_Txt_RedName.text = m_redData.FamilyName;
			m_Txt_RedPeopleNum.text = $"{m_redCount}人";
		}
	}

	private void GRollCellValid(int rIndex, GameObject rObj)
	{
		var index = rIndex;

		var hashcode = rObj.GetHashCode();
		Com_TeamItem cell;
		if (m_Items.ContainsKey(hashcode))
		{
			cell = m_Items[hashcode];
		}
		else
		{
			cell = new Com_TeamItem();
			cell.InitGeneralObjects(rObj);
			m_Items.Add(hashcode, cell);
		}
		cell.SetFamilyBattleData(m_Infos[index]);
		// The cell is reused for other rows, so old listeners go first. Otherwise one click would
		// open the panel once for every row the cell has shown.
		cell.Button.onClick.RemoveAllListeners();
		cell.Button.onClick.AddListener(() =>
		{
			PlayerInfoData playerInfo = new PlayerInfoData
			{
				info = m_Infos[index],
				ismid=true,
			};
			UIManager.GetUIPanel<PlayerInfoPanel>().Open(playerInfo, "");
		});
	}
	

	void OnEvent(FamilyEventType type, object _obj)
	{
		// All other family event types are ignored.
		if (type == FamilyEventType.FamilyBattle)
		{
			RefreshData();
		}
	}

	#endregion

}
