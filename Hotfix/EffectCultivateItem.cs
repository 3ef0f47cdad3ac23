/*
 * Binds the widgets of one effect entry, taken from the ReferenceCollector by position: its name,
 * a select marker with its own name text and a select button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EffectCultivateItem:IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/effectcultivate/effectcultivateitem.prefab";

	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_EffectName; /*generate*/
	public GameObject m_Obj_Select; /*generate*/
	public TextMeshProUGUI m_Txt_SelectName; /*generate*/
	public CustomButton m_Btn_Select; /*generate*/

	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Leaves every field null when the object has no ReferenceCollector.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj) 
	{
		var _ec = collectorObj.GetComponent<ReferenceCollector>();
		if(_ec != null)
		{
			this.InitGeneralObjects(_ec);
		}
	}

	/// <summary>
	/// Entries 0 to 3 are read by fixed index, so the prefab collector's order must match.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;

		var objs = collector.ReferenceMap;
		this.m_Txt_EffectName = objs[0] as TextMeshProUGUI;
		this.m_Obj_Select = objs[1] as GameObject;
		this.m_Txt_SelectName = objs[2] as TextMeshProUGUI;
		this.m_Btn_Select = objs[3] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		this.m_Txt_EffectName = null;
		this.m_Obj_Select = null;
		this.m_Txt_SelectName = null;
		this.m_Btn_Select = null;
	}
}
