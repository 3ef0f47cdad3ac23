/*
 * Binds one star-reward row: a nested Com_PetAndItem, a time text, three star objects and a finish
 * marker, all taken from the ReferenceCollector by fixed index. ClearGeneralObjects releases the
 * nested component before dropping the references.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Google.Protobuf.Collections;

public class LandBossItem : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/landbosspanel/landbossitem.prefab";

	public ReferenceCollector collector;
	public Com_PetAndItem m_Com_PetAndItem;
	public TextMeshProUGUI m_Txt_Time;
	public GameObject m_Obj_Star_1;
	public GameObject m_Obj_Star_2;
	public GameObject m_Obj_Star_3;
	public GameObject m_Obj_Finish;

	#region 接口

	public string GetResPath()
	{
		return RESPATH;
	}
	
	public void InitGeneralObjects(GameObject _collectorObj)
	{
		ReferenceCollector _collector = _collectorObj.GetComponent<ReferenceCollector>();

		if(_collector != null)
		{
			InitGeneralObjects(_collector);
		}
	}
	
	public void InitGeneralObjects(ReferenceCollector _collector)
	{
		collector = _collector;

		var _RefObjs = _collector.ReferenceMap;

		// The nested component is built from its own exported reference and owned by this row, so
		// it must be cleared together with the row.
		m_Com_PetAndItem = new Com_PetAndItem();
		m_Com_PetAndItem.InitGeneralObjects(_RefObjs[0] as ExportUI);
		m_Txt_Time = _RefObjs[1] as TextMeshProUGUI;
		m_Obj_Star_1 = _RefObjs[2] as GameObject;
		m_Obj_Star_2 = _RefObjs[3] as GameObject;
		m_Obj_Star_3 = _RefObjs[4] as GameObject;
		m_Obj_Finish = _RefObjs[5] as GameObject;
	}
	
	public void ClearGeneralObjects()
	{
		collector = null;

		m_Com_PetAndItem.ClearGeneralObjects();
		m_Com_PetAndItem = null;
		m_Txt_Time = null;
		m_Obj_Star_1 = null;
		m_Obj_Star_2 = null;
		m_Obj_Star_3 = null;
		m_Obj_Finish = null;
	}

	#endregion
}
