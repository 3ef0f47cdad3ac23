/*
 * Binds a gift-pack panel's widgets from a ReferenceCollector by fixed index, shows one recharge
 * pack's name, price, purchase state and rewards, and sends a purchase request when the button is
 * clicked. InitGeneralObjects has to run before SetData, because it creates the reward item list
 * and wires the button. SetData looks up the pack's purchase record in RechargeManager.LimitDic,
 * first by uid and then by config id, to set m_isLimit. That flag switches the button and the
 * received image and also blocks the click handler.
 */
using cfg;
using cfg.Other;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_SpecialGiftPackTemp : IUIGeneral
{

	public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_specialgiftpacktemp.prefab";

	public ReferenceCollector collector;
	public ScrollRect m_URollv_AwardsList;
	public Com_Item m_Com_Item;
	public TextMeshProUGUI m_Txt_Name;
	public CustomButton m_Btn_Submit;
	public TextMeshProUGUI m_Txt_Money;
	public Image m_Img_Receive;
 
	private RechargeConfig m_Config;
	private string m_Uid;
	private bool m_isLimit;

	private List<Com_Item> m_ItemList;

	/// <summary>
	/// Called at the end of binding, so the button and list exist only after InitGeneralObjects.
	/// </summary>
	private void OnInit()
	{
		m_ItemList = new List<Com_Item>();
		m_Btn_Submit.onClick.AddListener(OnClickSubmitCallback);
	}

	/// <summary>
	/// Releases the cloned reward items and nulls the list, so SetData needs a fresh
	/// InitGeneralObjects afterwards.
	/// </summary>
	private void OnClear()
	{
		foreach (var item in m_ItemList)
		{
			item.ClearGeneralObjects();
		}
		m_ItemList.Clear();
		m_ItemList = null;
	}
	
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

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		// These indices must match the order of entries in the prefab's ReferenceMap; entry 1 is
		// the template that reward items are cloned from.
		m_URollv_AwardsList = objs[0] as ScrollRect;
		m_Com_Item = new Com_Item();
		m_Com_Item.InitGeneralObjects(objs[1] as ExportUI);
		m_Txt_Name = objs[2] as TextMeshProUGUI;
		m_Btn_Submit = objs[3] as CustomButton;
		m_Txt_Money = objs[4] as TextMeshProUGUI;
		m_Img_Receive = objs[5] as Image;
		OnInit();
	}

	public void ClearGeneralObjects()
	{
        OnClear();
		collector = null;
		m_URollv_AwardsList = null;
		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		m_Txt_Name = null;
		m_Btn_Submit = null;
		m_Txt_Money = null;
		m_Img_Receive = null;
	}

    public void SetData(RechargeConfig config, string uid)
    {

		m_Config = config;
		m_Uid = uid;

		// If the pack has no show config, nothing on the panel is updated.
		if (Manager<ConfigManager>.Instance.GetTbRechargeShowConfig().DataMap.TryGetValue(config.Id, out var showConfig))
		{
			m_Txt_Name.text = showConfig.Name;
			m_Txt_Money.text = string.Format("{0}元", config.Rmb);

			if (Manager<RechargeManager>.Instance.LimitDic.TryGetValue(m_Uid, out var dic))
			{
				if (dic.TryGetValue(config.Id, out var val))
				{
					// A positive LimitDate makes the cap time-bound: with LimitNum 1 and BuyCnt 1,
					// the pack is blocked while LimitDate is at or after server time and buyable
					// once it has passed. A LimitDate at or below zero applies the count cap with
					// no expiry.
					if (val.LimitDate > 0)
					{
						if (val.LimitDate >= TimeManager.GetServerTime())
						{
							m_isLimit = val.BuyCnt >= config.LimitNum;
						}
						else
						{
							m_isLimit = false;
						}
					}
					else
					{
						m_isLimit = val.BuyCnt >= config.LimitNum;
					}
				}
				else
				{
					m_isLimit = false;
				}
			}

			m_Btn_Submit.gameObject.SetActive(!m_isLimit);
			m_Img_Receive.gameObject.SetActive(m_isLimit);

			if (showConfig.Type == 2)
			{
				// Pooled items are hidden first, so any left over from a longer earlier reward
				// list stay hidden.
				foreach (var item in m_ItemList)
				{
					item.collector.gameObject.SetActive(false);
				}

				for (int i = 0; i < config.Reward.Count; i++)
				{
					Com_Item newCom_Item;
					if (m_ItemList.Count > i)
					{
						newCom_Item = m_ItemList[i];
					}
					else
					{
						newCom_Item = new Com_Item();
						// The template is cloned under the scroll view's content only when the
						// pool has no item at this index yet.
						var item = Object.Instantiate(m_Com_Item.collector.gameObject, m_URollv_AwardsList.content);
						newCom_Item.InitGeneralObjects(item);
						m_ItemList.Add(newCom_Item);
					}
					newCom_Item.collector.gameObject.SetActive(true);

					var reward = config.Reward[i];
					if (reward.Type == 1)
					{
						newCom_Item.SetDataById(reward.Id, reward.Count, true, false, true);
						// Reused items keep their old listeners, so these are removed before the
						// new one is added.
						newCom_Item.m_Button.onClick.RemoveAllListeners();
						// reward is declared inside the loop body, so each button captures its own
						// reward.
						newCom_Item.m_Button.onClick.AddListener(() => { Manager<ItemManager>.Instance.ShowItemTemplate(reward.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false, 0); });
					}
					else if (reward.Type == 3)
					{
						newCom_Item.SetCurrencyData((PROTO_CURRENCY)reward.Id, reward.Count, true);
						// Currency rewards get no click handler; clearing removes one left over
						// from earlier use of this item.
						newCom_Item.m_Button.onClick.RemoveAllListeners();
					}
				}
			}
		}
    }

    private void OnClickSubmitCallback()
    {
		if (m_isLimit)
		{
			Manager<NotifyManager>.Instance.Tip("您无法在购买了哟！", false);
			return;
		}
		// Info is taken from the name label, so it reflects whatever SetData last displayed.
		var temp = new RechargeTip();
		temp.Info = m_Txt_Name.text;
		temp.MoneyNum = m_Config.Rmb;
		temp.ID = m_Config.Id;
		temp.Type = RechargeTipType.shuang11;
		temp.Uid = m_Uid;
		Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid, temp);
	}
}
