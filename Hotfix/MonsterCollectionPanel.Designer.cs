using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class MonsterCollectionPanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/monstercollectionpanel.prefab";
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
	public Com_PetRaceButton m_Com_PetRaceButton;
	public ScrollRect m_URollv_LeftBtns;
	public TextMeshProUGUI m_Txt_CollectionNum;
	public TextMeshProUGUI m_Txt_Collection;
	public LoopGridScroll m_GRoll_MonsterView;
	public Com_MonsterCollectionItem m_Com_MonsterCollectionItem;
	public CustomButton m_Btn_BondAttr;
	public TextMeshProUGUI m_Txt_AttrBond;
	public TextMeshProUGUI m_Txt_AttrOne;
	public CustomButton m_Btn_Activate;
	public RectTransform m_Tran_BondRoot;
	public Com_MonsterCollectionItem m_Com_MonsterCollectionItemT;
	public CustomButton m_Btn_Bond;
	public GameObject m_Obj_Attr;
	public CustomButton m_Btn_AttrClose;
	public ScrollRect m_Rollv_AttrView;
	public Com_Attr m_Com_Attr;
	public Com_Currency m_Currency;

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
		if (_collector != null)
		{
			InitGeneralObjects(_collector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var _objs = collector.ReferenceMap;
		m_Btn_Close = _objs[0] as CustomButton;
		m_Txt_Title = _objs[1] as TextMeshProUGUI;
		m_Obj_TabList = _objs[2] as GameObject;
		m_Tog_Tab_1 = _objs[3] as CustomToggle;
		m_Tog_Tab_2 = _objs[4] as CustomToggle;
		m_Tog_Tab_3 = _objs[5] as CustomToggle;
		m_Tog_Tab_4 = _objs[6] as CustomToggle;
		m_Tog_Tab_5 = _objs[7] as CustomToggle;
		m_Com_Mulit = new Com_Mulit();
		m_Com_Mulit.InitGeneralObjects(_objs[8] as ExportUI);
		m_Obj_Default = _objs[9] as GameObject;
		m_Com_PetRaceButton = new Com_PetRaceButton();
		m_Com_PetRaceButton.InitGeneralObjects(_objs[10] as ExportUI);
		m_URollv_LeftBtns = _objs[11] as ScrollRect;
		m_Txt_CollectionNum = _objs[12] as TextMeshProUGUI;
		m_Txt_Collection = _objs[13] as TextMeshProUGUI;
		m_GRoll_MonsterView = _objs[14] as LoopGridScroll;
		m_Com_MonsterCollectionItem = new Com_MonsterCollectionItem();
		m_Com_MonsterCollectionItem.InitGeneralObjects(_objs[15] as ExportUI);
		m_Btn_BondAttr = _objs[16] as CustomButton;
		m_Txt_AttrBond = _objs[17] as TextMeshProUGUI;
		m_Txt_AttrOne = _objs[18] as TextMeshProUGUI;
		m_Btn_Activate = _objs[19] as CustomButton;
		m_Tran_BondRoot = _objs[20] as RectTransform;
		m_Com_MonsterCollectionItemT = new Com_MonsterCollectionItem();
		m_Com_MonsterCollectionItemT.InitGeneralObjects(_objs[21] as ExportUI);
		m_Btn_Bond = _objs[22] as CustomButton;
		m_Obj_Attr = _objs[23] as GameObject;
		m_Btn_AttrClose = _objs[24] as CustomButton;
		m_Rollv_AttrView = _objs[25] as ScrollRect;
		m_Com_Attr = new Com_Attr();
		m_Com_Attr.InitGeneralObjects(_objs[26] as ExportUI);
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(_objs[27] as ExportUI);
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
		m_Com_PetRaceButton.ClearGeneralObjects();
		m_Com_PetRaceButton = null;
		m_URollv_LeftBtns = null;
		m_Txt_CollectionNum = null;
		m_Txt_Collection = null;
		m_GRoll_MonsterView = null;
		m_Com_MonsterCollectionItem.ClearGeneralObjects();
		m_Com_MonsterCollectionItem = null;
		m_Btn_BondAttr = null;
		m_Txt_AttrBond = null;
		m_Txt_AttrOne = null;
		m_Btn_Activate = null;
		m_Tran_BondRoot = null;
		m_Com_MonsterCollectionItemT.ClearGeneralObjects();
		m_Com_MonsterCollectionItemT = null;
		m_Btn_Bond = null;
		m_Obj_Attr = null;
		m_Btn_AttrClose = null;
		m_Rollv_AttrView = null;
		m_Com_Attr.ClearGeneralObjects();
		m_Com_Attr = null;
		m_Currency.ClearGeneralObjects();
		m_Currency = null;
	}
}
