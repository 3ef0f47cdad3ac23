/*
 * Shows a create-team button and hides the whole widget while the player already has a team in
 * use. InitGeneralObjects wires the click and subscribes to party-info changes, and
 * ClearGeneralObjects unsubscribes. SetData must supply the team toggle before any party change
 * arrives, because the handler reads it directly.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 模型自动生成，请勿修改此文件
/// </summary>
public class Com_CreateTeam : IUIGeneral
{
	#region Collector

	public ReferenceCollector collector;
	public CustomButton m_Btn_CreateTeam;
	private Toggle m_Tog_Team;
	public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_createteam.prefab";
	
	#endregion

	#region Ctor

	private void OnInit()
	{
		m_Btn_CreateTeam.onClick.AddListener(OnClickCreateTeam);
		PlayerDataHolder.OnPartyInfoChanged += OnPartyInfoChanged;
	}

	private void OnClear()
	{
		m_Tog_Team = null;
		PlayerDataHolder.OnPartyInfoChanged -= OnPartyInfoChanged;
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
		// The button is read from index 0 of the collector's reference map, so the prefab's export
		// order must match.
		m_Btn_CreateTeam = data[0] as CustomButton;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Btn_CreateTeam = null;
	}

	#endregion

	#region Callback

	private void OnPartyInfoChanged()
	{
		if (m_Tog_Team.isOn)
		{
			// A team counts as existing only when teamData and its first entry are non-null and
			// UseFlag is nonzero. The widget then hides, and otherwise it shows; this check runs
			// only while the team toggle is on.
			var exist = PlayerDataHolder.teamData != null && PlayerDataHolder.teamData[0] != null &&
			            PlayerDataHolder.teamData[0].UseFlag != 0;
			collector.gameObject.SetActive(!exist);
		}
	}
	
	private void OnClickCreateTeam()
	{
		Manager<TeamManager>.Instance.SendOperation("创建队伍", "");
	}

	public void SetData(Toggle tog)
	{
		m_Tog_Team = tog;
	}

	#endregion

}
