/*
 * Shows one recharge option as a clickable card and reports clicks back to its owner.
 * InitGeneralObjects binds widgets by fixed ReferenceMap position. OnInit then hooks the card's
 * root CustomButton, points the prize grid's OnCellValid at RefreshItemList and creates the cell
 * cache. SetData fills the labels, icon and bonus badge from a RechargeConfig and stores a
 * callback; OnClcikBtnCallback later invokes that callback with the same config.
 * ClearGeneralObjects releases the cached prize cells before dropping its own references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using cfg.Other;
using cfg;

public class Com_MagicCoreRecharge : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/com_magiccorerecharge.prefab";
	public ReferenceCollector collector;
	public Image m_Img_Icon;
	public GameObject m_Obj_Title;
	public TextMeshProUGUI m_Txt_Discount;
	public TextMeshProUGUI m_Txt_Money;
	public TextMeshProUGUI m_Txt_Rmb;
	public LoopGridScroll m_GRoll_ItemView;
	public Com_Item m_Com_Item;
	private Action<RechargeConfig> m_action;
	private RechargeConfig m_data;
	private CustomButton m_button;
	/// <summary>
	/// Cache of Com_Item wrappers, one per grid cell GameObject, keyed by the cell's hash code so
	/// that a recycled cell reuses the wrapper already bound to it.
	/// </summary>
	private Dictionary<int, Com_Item> m_itemDic;

	private void OnInit()
	{
		m_button = collector.gameObject.GetComponent<CustomButton>();
		m_button.onClick.AddListener(OnClcikBtnCallback);
		// The grid calls RefreshItemList with a Prize index whenever a cell needs content, so
		// SetData must set m_data before any prize cell is shown.
		m_GRoll_ItemView.OnCellValid = RefreshItemList;
		m_itemDic = new Dictionary<int, Com_Item>();
	}

	private void OnClear()
	{
		m_data = null;
		// Each cached wrapper is cleared before the dictionary is emptied and released.
		foreach (var item in m_itemDic)
		{
			item.Value.ClearGeneralObjects();
		}
		m_itemDic.Clear();
		m_itemDic = null;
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
		// These indices are fixed positions in the prefab's reference list, so reordering the
		// prefab references means changing these lines too.
		UnityEngine.Object[] _ret = collector.ReferenceMap;
        m_Img_Icon =  _ret[0] as Image;
        m_Obj_Title =  _ret[1] as GameObject;
        m_Txt_Discount =  _ret[2] as TextMeshProUGUI;
        m_Txt_Money =  _ret[3] as TextMeshProUGUI;
        m_Txt_Rmb =  _ret[4] as TextMeshProUGUI;
        m_GRoll_ItemView =  _ret[5] as LoopGridScroll;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(_ret[6] as ExportUI);
        OnInit();
    }
	
	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
        m_Img_Icon = null;
        m_Obj_Title = null;
        m_Txt_Discount = null;
        m_Txt_Money = null;
        m_Txt_Rmb = null;
        m_GRoll_ItemView = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
    }

    public void SetData(RechargeConfig data, Action<RechargeConfig> rAction)
    {
        m_data = data;
        m_action = rAction;
        m_Txt_Money.text = string.Format("{0}彩钻", data.ShowMagicShard);
        m_Txt_Rmb.text = string.Format("{0}￥", data.Rmb);

        // Ids above 6 share the last icon: Id 3 loads caizuan_03, while Id 9 is clamped to 6 and
        // loads caizuan_06.
        int idx = data.Id > 6 ? 6 : data.Id;
        m_Img_Icon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/RechargeResource/caizuan_0{idx}.png", null, false, true).SetNativeSize(true);

        // The bonus badge appears only for a positive Uppro, and that value fills the percentage
        // text.
        if (data.Uppro > 0)
        {
            m_Obj_Title.SetActive(true);
            m_Txt_Discount.text = string.Format("赠送{0}%", data.Uppro);
        }
        else
        {
            m_Obj_Title.SetActive(false);
        }
    }
    private void RefreshItemList(int index, GameObject _obj)
    {
        var data = m_data.Prize[index];
        int key = _obj.GetHashCode();
        Com_Item item;
        if (m_itemDic.ContainsKey(key))
        {
            item = m_itemDic[key];
        }
        else
        {
            item = new Com_Item();
            item.InitGeneralObjects(_obj);
            m_itemDic.Add(key, item);
        }
        item.SetDataById(data.Id, data.Count, false, false, true);
        var _itemButton = item.collector.GetComponent<CustomButton>();
        // Cells are recycled, so old listeners are removed first; otherwise one click would also
        // open the tooltip of every prize the cell showed before.
        _itemButton.onClick.RemoveAllListeners();
        _itemButton.onClick.AddListener(() =>
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(data.Id, new Vector2(-180, 0.0f),
              new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, true);
        });
    }

    void OnClcikBtnCallback()
    {
        // If no callback is set, a click does nothing.
        m_action?.Invoke(m_data);
    }
}
