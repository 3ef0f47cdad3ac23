/*
 * Binds the four widgets of one attribute row, taken from its ReferenceCollector by position: the
 * current value text, the add and minus icons and the next value text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EffectAttributeItem:IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/effectcultivate/effectattributeitem.prefab";

	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_CurAttribute; /*generate*/
	public GameObject m_Obj_AddIcon; /*generate*/
	public GameObject m_Obj_MinusIcon; /*generate*/
	public TextMeshProUGUI m_Txt_NextAttribute; /*generate*/

	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// No-op when the object has no ReferenceCollector.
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
	/// Entries 0 to 3 must stay in this order in the prefab's collector.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;

		var objs = collector.ReferenceMap;
		this.m_Txt_CurAttribute = objs[0] as TextMeshProUGUI;
		this.m_Obj_AddIcon = objs[1] as GameObject;
		this.m_Obj_MinusIcon = objs[2] as GameObject;
		this.m_Txt_NextAttribute = objs[3] as TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		this.collector = null;
		this.m_Txt_CurAttribute = null;
		this.m_Obj_AddIcon = null;
		this.m_Obj_MinusIcon = null;
		this.m_Txt_NextAttribute = null;
	}
}
