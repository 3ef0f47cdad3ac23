/*
 * A popup listing one or two groups of rewards in scroll views. Open stores a ShowAwardData.
 * OnShow creates per-group row dictionaries and fills group 1 from awardList[0]. With two or more
 * lists, it also shows group 2 and loads a larger background sprite; otherwise it hides the second
 * content object. ShowAwards clones the template row under a scroll content and caches each
 * wrapper by index. OnDestroy clears every cached row and empties the award list.
 */
using Moli;
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShowAwardsPanel : UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/showawardspanel.prefab";  
    public ReferenceCollector collector;
	public RectTransform m_Tran_Main;
	public GameObject m_Obj_Content1;
	public TextMeshProUGUI m_Txt_Title1;
	public ScrollRect m_URollv_AwardsList1;
	public GameObject m_Obj_Content2;
	public TextMeshProUGUI m_Txt_Title2;
	public ScrollRect m_URollv_AwardsList2;
	public Com_PetAndItem m_Com_PetAndItem;
	public CustomButton m_Btn_Close;

	/// <summary>
	/// Maps a position within one award group to its row, so an existing row at that index is
	/// reused instead of cloned again.
	/// </summary>
	private Dictionary<int, Com_PetAndItem> m_ItemDic1;
	private Dictionary<int, Com_PetAndItem> m_ItemDic2;
	
	private ShowAwardData m_Info;
	
	private Image m_Bg;
	
	#region 模板方法

	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Tran_Main = objs[0] as RectTransform;
		m_Obj_Content1 = objs[1] as GameObject;
		m_Txt_Title1 = objs[2] as TextMeshProUGUI;
		m_URollv_AwardsList1 = objs[3] as ScrollRect;
		m_Obj_Content2 = objs[4] as GameObject;
		m_Txt_Title2 = objs[5] as TextMeshProUGUI;
		m_URollv_AwardsList2 = objs[6] as ScrollRect;
		
		m_Com_PetAndItem = new Com_PetAndItem();
		m_Com_PetAndItem.InitGeneralObjects(objs[7] as ExportUI);
		m_Btn_Close = objs[8] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Tran_Main = null;
		m_Obj_Content1 = null;
		m_Txt_Title1 = null;
		m_URollv_AwardsList1 = null;
		m_Obj_Content2 = null;
		m_Txt_Title2 = null;
		m_URollv_AwardsList2 = null;
		m_Com_PetAndItem.ClearGeneralObjects();
		m_Com_PetAndItem = null;
		m_Btn_Close = null;
	}
	#endregion
	
	public ShowAwardsPanel():base(EUILayer.Bottom, EUIRepelType.BottomPop, EUIRepelType.FullScreen, 0)
	{
		
	}

	public void Open(ShowAwardData info)
	{
		m_Info = info;
		base.Open();
	}

	protected override void OnShow()
	{
		m_ItemDic1 = new Dictionary<int, Com_PetAndItem>();
		m_ItemDic2 = new Dictionary<int, Com_PetAndItem>();

		// The Image on the main transform; its sprite is replaced only when a second group is
		// shown.
		m_Bg = m_Tran_Main.GetComponent<UnityEngine.UI.Image>();
		m_Btn_Close.onClick.AddListener(Close);

		m_Txt_Title1.text = m_Info.title1;
		// awardList must hold at least one entry, since index 0 is read unconditionally. Only
		// indices 0 and 1 are displayed; for example, three lists show the first two.
		ShowAwards(m_Info.awardList[0], m_URollv_AwardsList1.content, m_ItemDic1);
		
		if (m_Info.awardList.Count >= 2)
		{
			m_Obj_Content2.SetActive(true);
			m_Txt_Title2.text = m_Info.title2;
			m_Bg.LoadSpriteFromProject("Assets/Res/Art/UI/SpriteBG/UIBigImage/pop_db_bg_big.png");
			ShowAwards(m_Info.awardList[1], m_URollv_AwardsList2.content, m_ItemDic2);
		}
		else
		{
			m_Obj_Content2.SetActive(false);
		}

	}

	protected override void OnDestroy()
	{
		foreach (var item in m_ItemDic1.Values)
		{
			item.ClearGeneralObjects();
		}
		m_ItemDic1.Clear();
		m_ItemDic1 = null;
		
		foreach (var item in m_ItemDic2.Values)
		{
			item.ClearGeneralObjects();
		}
		m_ItemDic2.Clear();
		m_ItemDic2 = null;

		// Clears the list reached through the object passed to Open, so a caller still holding
		// that object finds it empty.
		m_Info.awardList.Clear();
		m_Info = null;
	}
	
	private void ShowAwards(List<Proto_AwardData> dataList, Transform content, Dictionary<int, Com_PetAndItem> itemDict)
	{
		// Entry i reuses dictionary row i if present, otherwise it clones the template. Rows at
		// indices at or beyond dataList.Count are left untouched.
		for (int i = 0; i < dataList.Count; i++)
		{
			var index = i;
			Com_PetAndItem item;
			Proto_AwardData info = dataList[i];
			if (itemDict.ContainsKey(index))
			{
				item = itemDict[index];
			}
			else
			{
				item = new Com_PetAndItem();
				var itemObj = UnityEngine.Object.Instantiate(m_Com_PetAndItem.collector.gameObject, content);
				item.InitGeneralObjects(itemObj);
				// Each clone is activated explicitly, whatever the template's own active state.
				item.collector.gameObject.SetActive(true);
				itemDict.Add(index, item);
			}
            // The single awardType from m_Info is applied to every row in both groups.
            item.SetData(info, m_Info.awardType);;
		}
	}
}
