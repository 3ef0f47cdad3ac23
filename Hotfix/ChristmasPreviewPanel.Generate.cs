//此文件格式由工具自动生成，请勿自行修改

using UnityEngine;
using UnityEngine.UI;

public partial class ChristmasPreviewPanel : UIChild, IUIGeneral
{
	public ReferenceCollector collector;
	public Button m_Btn_Background;
	public GameObject m_Obj_Main;
	public LoopGridScroll m_GRoll_ItemList;
	public CustomButton m_Btn_Close;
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
	/// Reads by position: entries 0 to 3 of the collector must keep this order. Because of the as
	/// casts, a wrong type gives null instead of an exception.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Btn_Background = objs[0] as Button;
		m_Obj_Main = objs[1] as GameObject;
		m_GRoll_ItemList = objs[2] as LoopGridScroll;
		m_Btn_Close = objs[3] as CustomButton;
	}
	
	/// <summary>
	/// Only drops references; this panel has no nested widgets to clear first.
	/// </summary>
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Btn_Background = null;
		m_Obj_Main = null;
		m_GRoll_ItemList = null;
		m_Btn_Close = null;
	}
}
