/*
 * Shows one tier of a cumulative recharge activity: a bar and text of points against the tier's
 * required score, a row of award cells, and a claim button whose look follows the tier state.
 * InitGeneralObjects must run first, because it binds the prefab references, and its OnInit
 * creates the cell dictionary and the button listener. Show then fills everything from the config
 * and the server info. The button sends a claim with the uid, tier id and activity id that Show
 * last stored. ClearGeneralObjects tears down the cells and nulls the dictionary, so Show cannot
 * run again until the object is initialised again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using cfg;

public class Com_AccumulatedRechargeList :IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_accumulatedrechargelist.prefab";
	public ReferenceCollector collector;
	public ScrollRect m_URollv_AwardsList;
	public Com_Item m_Com_Item;
	public CustomButton m_Btn_Submit;
	public Image m_Img_MoneyIcon;
	public Image m_Img_Money;
	public TextMeshProUGUI m_Txt_Money;
	public Image m_Img_Receive;
	private string m_Uid;
	private int m_ActivityId = -1;
	/// <summary>
	/// Award cells keyed by their index in the tier's award list; each cell is cloned once and
	/// reused on later Show calls.
	/// </summary>
	private Dictionary<int, Com_Item> itemList;
	private GameObject redDot;
	
	private int m_Id;
	private int m_needScore;
	private void OnInit()
	{
		itemList = new Dictionary<int, Com_Item>();
		// The red dot is a child named dot under the submit button, so hiding the button also
		// hides the dot.
		redDot = m_Btn_Submit.transform.Find("dot").gameObject;
		m_Btn_Submit.onClick.AddListener(OnClickSubmitBtn);
	}
	private void OnClear()
	{
		foreach (var com in itemList.Values)
		{
			com.ClearGeneralObjects();
		}
		itemList.Clear();
		itemList = null;
	}
	public string GetResPath()
	{
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
		if (tempCollector != null)
		{
			InitGeneralObjects(tempCollector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		// ReferenceMap indices must match the order in which the prefab lists its references;
		// entry 1 is the template cell that Show clones for each new award slot.
		m_URollv_AwardsList = objs[0] as ScrollRect;
		this.m_Com_Item = new Com_Item();
		this.m_Com_Item.InitGeneralObjects((objs[1] as ExportUI));
		m_Btn_Submit = objs[2] as CustomButton;
		m_Img_MoneyIcon = objs[3] as Image;
		m_Img_Money = objs[4] as Image;
		m_Txt_Money = objs[5] as TextMeshProUGUI;
		m_Img_Receive = objs[6] as Image;
		OnInit();
	}
	public void ClearGeneralObjects()
	{
		OnClear();
		this.collector = null;
		m_URollv_AwardsList = null;
		this.m_Com_Item.ClearGeneralObjects();
		this.m_Com_Item = null;
		m_Btn_Submit = null;
		m_Img_MoneyIcon = null;
		m_Img_Money = null;
		m_Txt_Money = null;
		m_Img_Receive = null;
	}
	public void Show(AccumulatedRecharge data, string uid, Proto_SC_Activity info)
	{
		m_Uid = uid;
		m_ActivityId = info.ActivityId;
		m_Id = data.config.Id;
		m_needScore = data.config.NeedScore;
		// Example: 150 points against a need of 300 shows 150/300 and a half-filled bar. The float
		// cast keeps 150/300 from truncating to 0, and Unity clamps fillAmount to 1 once points
		// pass the need.
		m_Txt_Money.text = $"{info.SevenDaysIntegral}/{m_needScore}";
		m_Img_Money.fillAmount = (float)info.SevenDaysIntegral / m_needScore;
		RefreshState(data.state);
		// All cells are hidden first and the loop re-shows only as many as this tier has awards,
		// so cells left over from a longer list stay hidden.
		foreach (var com in itemList.Values)
		{
			com.collector.gameObject.SetActive(false);
		}
		for (var i = 0; i < data.config.GoAward.Count; i++)
		{
			Com_Item item = null;
			var award = data.config.GoAward[i];
			if (itemList.ContainsKey(i))
			{
				item = itemList[i];
			}
			else
			{
				item = new Com_Item();
				var obj = GameObject.Instantiate(m_Com_Item.collector.gameObject, m_URollv_AwardsList.content);
				item.InitGeneralObjects(obj);
				itemList.Add(i, item);
			}

			// Type 1 awards are items whose cell opens an item template on click; type 3 awards
			// are currencies looked up in the currency table, and the cell is set empty when the
			// id has no entry.
			if (award.Type == 1)
			{
				item.SetDataById(award.Id, award.Count, false);
				// A reused cell drops its earlier click handlers first, so one click opens the item
				// template once.
				item.m_Button.onClick.RemoveAllListeners();
				item.m_Button.onClick.AddListener(() =>
				{
					Manager<ItemManager>.Instance.ShowItemTemplate(award.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
				});
			}
			else if (award.Type == 3)
			{
				var currencyConfig = Manager<ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault(award.Id);
				if (currencyConfig != null)
				{
					item.SetCurrenyData(currencyConfig.Image, award.Count, award.Id);
					// Currency cells get no click action; clearing here drops any item handler
					// that a reused cell still carried.
					item.m_Button.onClick.RemoveAllListeners();
				}
				else
				{
					item.SetEmpty();
				}
			}
			item.collector.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// State 0 shows a disabled grey button without the red dot, 1 shows an enabled green claim
	/// button with the red dot, and any other value hides the button and shows the received mark.
	/// </summary>
	public void RefreshState(int state)
	{
		var img = m_Btn_Submit.GetComponent<Image>();
		if (state == 0)
		{
			redDot.gameObject.SetActive(false);
			m_Btn_Submit.enabled = false;
			m_Btn_Submit.Title.text = "未达成";
			SpriteLoaderExtension.LoadSpriteFromProject(img, "assets/res/art/ui/atlastex/CommonResource/btn_little_hui.png");
			m_Btn_Submit.Title.color = new Color32(255, 255, 255, 255);
			m_Img_Receive.gameObject.SetActive(false);
			m_Btn_Submit.gameObject.SetActive(true);
		}
		else if (state == 1)
		{
			redDot.gameObject.SetActive(true);
			m_Btn_Submit.enabled = true;
			m_Btn_Submit.Title.text = "领 取";
			SpriteLoaderExtension.LoadSpriteFromProject(img, "assets/res/art/ui/atlastex/CommonResource/btn_little_lv.png");
			m_Btn_Submit.Title.color = new Color32(44, 101, 111, 255);
			m_Img_Receive.gameObject.SetActive(false);
			m_Btn_Submit.gameObject.SetActive(true);
		}
		else
		{
			m_Img_Receive.gameObject.SetActive(true);
			m_Btn_Submit.gameObject.SetActive(false);
		}
	}

	private void OnClickSubmitBtn()
	{
		Manager<ActivityManager>.Instance.SendActivity("累充奖励领取", m_Uid, m_Id, m_ActivityId);
	}

}
