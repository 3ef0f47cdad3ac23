/*
 * Renders one limited-purchase slot and starts its purchase. SetData looks up a display entry for
 * the config's Id and hides the whole slot if there is none. Otherwise it fills the name and
 * price, works out the per-role purchase-limit label and m_isLimit from RechargeManager.LimitDic
 * for the given uid, and shows either an item icon or a character model. OnClickBuyCallback checks
 * m_isLimit: when it is set it shows a tip and stops, otherwise it sends a RechargeTip built from
 * the stored config and uid. OnInit creates the character display that OnClear destroys, so
 * InitGeneralObjects and ClearGeneralObjects must be called as a pair.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using cfg.Other;
using cfg;
using SimpleFramework.Unity.UI;

public class Com_Shuang11Item : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/com_shuang11item.prefab";
	public ReferenceCollector collector;
	public Com_Item m_Com_Item;
	public Com_UICharacterDisplay m_Com_UICharacterDisplay;
	public GameObject m_Obj_Limit;
	public TextMeshProUGUI m_Txt_Limit;
	public TextMeshProUGUI m_Txt_Name;
	public CustomButton m_Btn_Buy;
	private UICharacterDisplay objSkinAnimSys;
	private RechargeConfig m_Config;
	private string m_Uid;
	/// <summary>
	/// Whether the role has used up this offer's purchases; SetData writes it and
	/// OnClickBuyCallback checks it before every purchase request.
	/// </summary>
	private bool m_isLimit;
	private void OnInit()
	{
		objSkinAnimSys = UICharacterDisplay.Create(m_Com_UICharacterDisplay, true);
		m_Btn_Buy.onClick.AddListener(OnClickBuyCallback);
	}
	private void OnClear()
	{
		objSkinAnimSys.Destroy();
		objSkinAnimSys = null;
		m_Config = null;
	}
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
		UnityEngine.Object[] _ret = collector.ReferenceMap;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(_ret[0] as ExportUI);
        m_Com_UICharacterDisplay = new Com_UICharacterDisplay();
        m_Com_UICharacterDisplay.InitGeneralObjects(_ret[1] as ExportUI);
        m_Obj_Limit =  _ret[2] as GameObject;
        m_Txt_Limit =  _ret[3] as TextMeshProUGUI;
        m_Txt_Name =  _ret[4] as TextMeshProUGUI;
        m_Btn_Buy =  _ret[5] as CustomButton;
        OnInit();
    }
	
	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Com_UICharacterDisplay.ClearGeneralObjects();
        m_Com_UICharacterDisplay = null;
        m_Obj_Limit = null;
        m_Txt_Limit = null;
        m_Txt_Name = null;
        m_Btn_Buy = null;
    }

    public void SetData(RechargeConfig config, string uid)
    {
        m_Config = config;
        m_Uid = uid;
        if (Manager<ConfigManager>.Instance.GetTbRechargeShowConfig().DataMap.TryGetValue(config.Id, out var showConfig))
        {
            m_Obj_Limit.SetActive(true);
            m_Txt_Name.text = showConfig.Name;
            m_Btn_Buy.Title.text = $"￥ {config.Rmb}";
            // Purchase records are nested by role uid and then by recharge Id; a missing level at
            // either step counts as no purchases.
            if (Manager<RechargeManager>.Instance.LimitDic.TryGetValue(m_Uid, out var limitInfo))
            {
                if (limitInfo.TryGetValue(config.Id, out var record))
                {
                    // A positive LimitDate marks a record that expires. While the server time has
                    // not passed it, the stored count applies; afterwards the count shows as zero.
                    // With LimitNum 2 and BuyCnt 2, an unexpired record shows 2/2 and blocks
                    // buying, while an expired one shows 0/2 and allows it.
                    if(record.LimitDate > 0)
                    {
                        if(record.LimitDate >= TimeManager.GetServerTime())
                        {
                            m_Txt_Limit.text = $"角色限购:{record.BuyCnt}/{config.LimitNum}";
                            m_isLimit = record.BuyCnt >= config.LimitNum;
                        }
                        else
                        {
                            m_Txt_Limit.text = $"角色限购:0/{config.LimitNum}";
                            m_isLimit = false;
                        }
                    }
                    else
                    {
                        // A LimitDate of zero or less never expires, so the stored count always
                        // applies.
                        m_Txt_Limit.text = $"角色限购:{record.BuyCnt}/{config.LimitNum}";
                        m_isLimit = record.BuyCnt >= config.LimitNum;
                    }
                }
                else
                {
                    m_isLimit = false;
                    // With no record for this offer nothing is blocked. The label shows zero
                    // purchases only when the offer has a positive LimitNum; otherwise the limit
                    // area is hidden.
                    if (config.LimitNum > 0)
                    {
                        m_Txt_Limit.text = $"角色限购:0/{config.LimitNum}";
                    }
                    else
                    {
                        m_Obj_Limit.SetActive(false);
                    }
                }
            }
            else
            {
                m_isLimit = false;
                if (config.LimitNum > 0)
                {
                    m_Txt_Limit.text = $"角色限购:0/{config.LimitNum}";
                }
                else
                {
                    m_Obj_Limit.SetActive(false);
                }
            }
            // Type 0 shows an item icon with a tooltip and Type 1 shows a character model by
            // SkinID; any other Type leaves both children in their previous state.
            if (showConfig.Type == 0)
            {
                m_Com_UICharacterDisplay.collector.gameObject.SetActive(false);
                m_Com_Item.collector.gameObject.SetActive(true);
                m_Com_Item.SetDataById(showConfig.ItemID, 1, false, false, true);
                // SetData can run again on the same slot, so earlier tooltip listeners are removed
                // before the new one is added.
                m_Com_Item.m_Button.onClick.RemoveAllListeners();
                m_Com_Item.m_Button.onClick.AddListener(()=> {
                    Manager<ItemManager>.Instance.ShowItemTemplate(showConfig.ItemID, Vector2.zero,
                      new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false);
                });
            }
            else if (showConfig.Type == 1)
            {
                m_Com_UICharacterDisplay.collector.gameObject.SetActive(true);
                m_Com_Item.collector.gameObject.SetActive(false);
                objSkinAnimSys.SetCharacter((uint)showConfig.SkinID, 0, 0);
            }
        }
        else
        {
            this.collector.gameObject.SetActive(false);
        }
    }

    void OnClickBuyCallback()
    {
        if(m_isLimit)
        {
            Manager<NotifyManager>.Instance.Tip("您无法在购买了哟！");
            return;
        }
        // Info carries the displayed name text, so SetData must have run before a purchase.
        RechargeTip info = new RechargeTip()
        {
            Info = m_Txt_Name.text,
            MoneyNum = m_Config.Rmb,
            ID = m_Config.Id,
            Type = RechargeTipType.shuang11,
            Uid = m_Uid
        };
        Manager<RechargeManager>.Instance.SendS2CGetPlats(m_Uid, info);
    }
}
