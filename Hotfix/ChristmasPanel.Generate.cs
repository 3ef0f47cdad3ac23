//此文件格式由工具自动生成，请勿自行修改

using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class ChristmasPanel : UIPanel, IUIGeneral
{
	public ReferenceCollector collector;
	public Button m_Btn_Background;
	public CustomButton m_Btn_Close;
	public GameObject m_Obj_TabList;
	public CustomToggle m_Tog_Tab_1;
	public CustomToggle m_Tog_Tab_2;
	public CustomToggle m_Tog_Tab_3;
	public CustomToggle m_Tog_Tab_4;
	public CustomToggle m_Tog_Tab_5;
	public Com_Mulit m_Com_Mulit;
	public GameObject m_Obj_Default;
	public ChristmasWishItem m_ChristmasWishItem1;
	public ChristmasWishItem m_ChristmasWishItem2;
	public ChristmasWishItem m_ChristmasWishItem3;
	public ChristmasWishItem m_ChristmasWishItem4;
	public ChristmasWishItem m_ChristmasWishItem5;
	public ChristmasWishItem m_ChristmasWishItem6;
	public ChristmasWishItem m_ChristmasWishItem7;
	public ChristmasWishItem m_ChristmasWishItem8;
	public ChristmasWishItem m_ChristmasWishItem9;
	public ChristmasWishItem m_ChristmasWishItem10;
	public CustomButton m_Btn_AwardAll;
	public GameObject m_Obj_ItemRoot;
	public Com_ExpendItem m_Com_ExpendItem;
	public CustomButton m_Btn_Wish;
	public TextMeshProUGUI m_Txt_Desc;
	public GameObject m_Obj_TimeDesc1;
	public GameObject m_Obj_TimeDesc2;
	public GameObject m_Obj_TimeDesc3;
	public TextMeshProUGUI m_Txt_Time;
	public Com_Currency m_Currency;
	public string GetResPath()
	{
		return RESPATH;
	}
	
	/// <summary>
	/// Does nothing when the object has no ReferenceCollector, leaving every field unset.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			InitGeneralObjects(collector);
		}
	}
	
	/// <summary>
	/// Fields are read by fixed slot in ReferenceMap; the prefab's reference order must match these
	/// indices exactly or the casts yield null.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Btn_Background = objs[0] as Button;
		m_Btn_Close = objs[1] as CustomButton;
		m_Obj_TabList = objs[2] as GameObject;
		m_Tog_Tab_1 = objs[3] as CustomToggle;
		m_Tog_Tab_2 = objs[4] as CustomToggle;
		m_Tog_Tab_3 = objs[5] as CustomToggle;
		m_Tog_Tab_4 = objs[6] as CustomToggle;
		m_Tog_Tab_5 = objs[7] as CustomToggle;
		// Child widgets are wrapped in new objects and bound through their own collectors, so they
		// must also be cleared in ClearGeneralObjects.
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
		m_Obj_Default = objs[9] as GameObject;
		m_ChristmasWishItem1 = new ChristmasWishItem();
		// Wish items take slots 10 to 19 in order, matching the ten-entry list built in OnShow.
		m_ChristmasWishItem1.InitGeneralObjects(objs[10] as ExportUI);
		m_ChristmasWishItem2 = new ChristmasWishItem();
		m_ChristmasWishItem2.InitGeneralObjects(objs[11] as ExportUI);
		m_ChristmasWishItem3 = new ChristmasWishItem();
		m_ChristmasWishItem3.InitGeneralObjects(objs[12] as ExportUI);
		m_ChristmasWishItem4 = new ChristmasWishItem();
		m_ChristmasWishItem4.InitGeneralObjects(objs[13] as ExportUI);
		m_ChristmasWishItem5 = new ChristmasWishItem();
		m_ChristmasWishItem5.InitGeneralObjects(objs[14] as ExportUI);
		m_ChristmasWishItem6 = new ChristmasWishItem();
		m_ChristmasWishItem6.InitGeneralObjects(objs[15] as ExportUI);
		m_ChristmasWishItem7 = new ChristmasWishItem();
		m_ChristmasWishItem7.InitGeneralObjects(objs[16] as ExportUI);
		m_ChristmasWishItem8 = new ChristmasWishItem();
		m_ChristmasWishItem8.InitGeneralObjects(objs[17] as ExportUI);
		m_ChristmasWishItem9 = new ChristmasWishItem();
		m_ChristmasWishItem9.InitGeneralObjects(objs[18] as ExportUI);
		m_ChristmasWishItem10 = new ChristmasWishItem();
		m_ChristmasWishItem10.InitGeneralObjects(objs[19] as ExportUI);
		m_Btn_AwardAll = objs[20] as CustomButton;
		m_Obj_ItemRoot = objs[21] as GameObject;
		m_Com_ExpendItem = new Com_ExpendItem();
		// This entry is the template that RefreshChristmasShow clones for each cost item.
		m_Com_ExpendItem.InitGeneralObjects(objs[22] as ExportUI);
		m_Btn_Wish = objs[23] as CustomButton;
		m_Txt_Desc = objs[24] as TextMeshProUGUI;
		m_Obj_TimeDesc1 = objs[25] as GameObject;
		m_Obj_TimeDesc2 = objs[26] as GameObject;
		m_Obj_TimeDesc3 = objs[27] as GameObject;
		m_Txt_Time = objs[28] as TextMeshProUGUI;
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(objs[29] as ExportUI);
	}
	
	/// <summary>
	/// Child wrappers are cleared before being nulled so their own references are released too;
	/// calling this twice throws on the nulled wrappers.
	/// </summary>
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Btn_Background = null;
		m_Btn_Close = null;
		m_Obj_TabList = null;
		m_Tog_Tab_1 = null;
		m_Tog_Tab_2 = null;
		m_Tog_Tab_3 = null;
		m_Tog_Tab_4 = null;
		m_Tog_Tab_5 = null;
		m_Com_Mulit.ClearGeneralObjects();
		m_Com_Mulit = null;
		m_Obj_Default = null;
		m_ChristmasWishItem1.ClearGeneralObjects();
		m_ChristmasWishItem1 = null;
		m_ChristmasWishItem2.ClearGeneralObjects();
		m_ChristmasWishItem2 = null;
		m_ChristmasWishItem3.ClearGeneralObjects();
		m_ChristmasWishItem3 = null;
		m_ChristmasWishItem4.ClearGeneralObjects();
		m_ChristmasWishItem4 = null;
		m_ChristmasWishItem5.ClearGeneralObjects();
		m_ChristmasWishItem5 = null;
		m_ChristmasWishItem6.ClearGeneralObjects();
		m_ChristmasWishItem6 = null;
		m_ChristmasWishItem7.ClearGeneralObjects();
		m_ChristmasWishItem7 = null;
		m_ChristmasWishItem8.ClearGeneralObjects();
		m_ChristmasWishItem8 = null;
		m_ChristmasWishItem9.ClearGeneralObjects();
		m_ChristmasWishItem9 = null;
		m_ChristmasWishItem10.ClearGeneralObjects();
		m_ChristmasWishItem10 = null;
		m_Btn_AwardAll = null;
		m_Obj_ItemRoot = null;
		m_Com_ExpendItem.ClearGeneralObjects();
		m_Com_ExpendItem = null;
		m_Btn_Wish = null;
		m_Txt_Desc = null;
		m_Obj_TimeDesc1 = null;
		m_Obj_TimeDesc2 = null;
		m_Obj_TimeDesc3 = null;
		m_Txt_Time = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
	}
}
