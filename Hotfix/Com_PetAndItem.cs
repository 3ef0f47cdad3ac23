/*
 * Drives one reusable reward or shop slot that shows one of three child widgets (an item icon, a
 * pet head or a currency amount) and hides the other two. Each SetData overload takes a different
 * data source, such as shop entries, award configs, server award data, pet info or currency, and
 * picks the child from a type code: 1 is an item, 2 or 4 is a pet and 3 is a currency. Several
 * overloads also replace the click handler so that a click opens the matching item, pet or
 * currency tip. InitGeneralObjects must run first to build the children from the prefab's
 * reference map, and ClearGeneralObjects tears them down again.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_PetAndItem : IUIGeneral
{
	public CustomButton button;
	/// <summary>
	/// Owner uid used by compare mode to count the owned amount; it is set only by SetCompareData.
	/// </summary>
	private string m_Uid;
	/// <summary>
	/// Result of the last compare-mode check, meaning the owned count covers the required count.
	/// Pet awards never change it, and SetEmpty and OnClear reset it to false.
	/// </summary>
	public bool isEnough = false;

	public const string RESPATH = "assets/res/prefabs/ui/common/com_petanditem.prefab";
	public ReferenceCollector collector;
	public Com_Item m_Com_Item;
	public Com_PetHead m_Com_PetHead;
	public Com_Money1 m_Com_Money1;
	public GameObject m_Obj_Select;
	public GameObject m_Obj_limit;
	public GameObject m_Obj_special;
	public GameObject m_Obj_Hot;
	public Image m_Img_Tag;
	public TextMeshProUGUI m_Txt_Drop;
	public Image m_Img_Mask;
	public void SetData(Proto_ItemData info)
	{
		m_Com_PetHead.collector.gameObject.SetActive(false);
		m_Com_Money1.collector.gameObject.SetActive(false);
		m_Com_Item.collector.gameObject.SetActive(true);
		m_Com_Item.SetData(info, true, false, true);
	}

	/// <summary>
	/// Shows a shop entry; only the first reward in info.Item is displayed. classIndex selects
	/// which badge (hot, limit or special) shows on the advanced version.
	/// </summary>
	public void SetData(Proto_ShopItemData info, int classIndex)
	{
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Com_Money1.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(true);

		bool isAdvanced;
		// The limited flag comes from the "lmt" classification key on the advanced version, and a
		// missing key counts as not limited; otherwise any positive Type counts as limited.
		if (AppManager.IsAdvancedVerSion)
		{
			isAdvanced = info.Classify.ContainsKey("lmt") ? info.Classify["lmt"] : false;
		}
		else
		{
			isAdvanced = info.Type > 0;
		}

		if (info.Item[0].Tp == 1)//item
        {
			m_Com_Item.SetData(info.Item[0].Item, isAdvanced, false, false);
		}
		else if (info.Item[0].Tp == 2 || info.Item[0].Tp == 4)
		{
			m_Com_PetHead.collector.gameObject.SetActive(true);
			m_Com_Item.collector.gameObject.SetActive(false);
			m_Com_PetHead.SetData(info.Item[0].Pet, false);
		}
		else if (info.Item[0].Tp == 3)
		{
			m_Com_Item.SetCurrencyData((PROTO_CURRENCY)info.Item[0].Id);
		}
        // For example, LimitNum 3 and LimitMax 5 shows "3/5"; the counter is hidden whenever
        // LimitMax is 0 or less.
        m_Com_Item.m_Txt_Num.text = string.Format("{0}/{1}", info.LimitNum, info.LimitMax);
		m_Com_Item.m_Obj_Num.SetActive(info.LimitMax > 0);


		if (AppManager.IsAdvancedVerSion)
		{
			// On the first tab the badges are exclusive, in priority order hot, then limited, then
			// special when Special is above 0.
			if (classIndex == 0)
			{
				if (info.Classify.ContainsKey("hot") && info.Classify["hot"])
				{
					m_Obj_Hot.SetActive(true);
					m_Obj_limit.SetActive(false);
					m_Obj_special.SetActive(false);
				}
				else if (isAdvanced)
				{
					m_Obj_Hot.SetActive(false);
					m_Obj_limit.SetActive(true);
					m_Obj_special.SetActive(false);
				}
				else
				{
					bool b_special = info.Special > 0;
					m_Obj_Hot.SetActive(false);
					m_Obj_limit.SetActive(false);
					m_Obj_special.SetActive(b_special);
				}
			}
			else
			{
				// Tabs 1, 2 and 3 map to special, hot and limit; any other index hides all three
				// badges.
				m_Obj_special.SetActive(classIndex == 1);
				m_Obj_Hot.SetActive(classIndex == 2);
				m_Obj_limit.SetActive(classIndex == 3);
			}
			// Returns early so the non-advanced badge rules below do not override these.
			return;
		}

		// The non-advanced version never shows the hot badge, and the limited badge takes
		// precedence over special.
		if (isAdvanced)
		{
			m_Obj_special.SetActive(false);
			m_Obj_limit.SetActive(true);
			m_Obj_Hot.SetActive(false);
		}
        else
        {
			bool b_special = info.Special > 0;
			m_Obj_special.SetActive(b_special);
			m_Obj_limit.SetActive(false);
			m_Obj_Hot.SetActive(false);
		}
	}

	public void SetData(cfg.Pet.EnemyCommBaseConfig config)
	{
		m_Com_PetHead.collector.gameObject.SetActive(true);
		m_Com_Money1.collector.gameObject.SetActive(false);
		m_Com_Item.collector.gameObject.SetActive(false);
		m_Com_PetHead.SetData(config, false);
		// Level text is hidden because config data carries no level.
		m_Com_PetHead.m_Txt_Level.gameObject.SetActive(false);
	}

	public void SetData(cfg.Item.ItemConfig item,int num = 1)
	{
		m_Com_PetHead.collector.gameObject.SetActive(false);
		m_Com_Money1.collector.gameObject.SetActive(false);
		m_Com_Item.collector.gameObject.SetActive(true);
		m_Com_Item.SetDataById(item.Id, num, true, false, true);
	}

	/// <summary>
	/// Builds a throwaway bank update message that holds only the grano value so the item widget
	/// can render an icon from it.
	/// </summary>
	public void SetItemIcom(int grano)
	{
		m_Com_PetHead.collector.gameObject.SetActive(false);
		m_Com_Money1.collector.gameObject.SetActive(false);
		m_Com_Item.collector.gameObject.SetActive(true);
		var down = new Proto_Bank_UpdateItem();
		down.GraNo = grano;
		m_Com_Item.SetData(down,false);
	}

	public void SetData(Proto_ItemData info, int num, bool showAppaisal = true)
	{

		m_Com_PetHead.collector.gameObject.SetActive(false);
		m_Com_Money1.collector.gameObject.SetActive(false);
		m_Com_Item.collector.gameObject.SetActive(true);
		m_Com_Item.SetData(info, num, false, showAppaisal);
		
	}

	public void SetData(Proto_PetInfo info)
	{
		m_Com_PetHead.collector.gameObject.SetActive(true);
		m_Com_Item.collector.gameObject.SetActive(false);
		m_Com_Money1.collector.gameObject.SetActive(false);
		m_Com_PetHead.SetData(info);
	}

	public void SetData(PROTO_CURRENCY  curr,int num)
	{
		m_Com_PetHead.collector.gameObject.SetActive(false);
		m_Com_Item.collector.gameObject.SetActive(false);
		m_Com_Money1.collector.gameObject.SetActive(true);
		m_Com_Money1.SetData(curr, num);
	}

	public void SetData(cfg.Award_s info, Vector2 pos = default(Vector2), bool showOne = false)
	{
		SetData(info.Type, info.Id, info.Count, pos, showOne);
	}

	/// <summary>
	/// Stores the uid before delegating, because the compare branch reads m_Uid to look up the
	/// owned count; showOne is forced to true.
	/// </summary>
	public void SetCompareData(cfg.Award_s info,bool compare,string uid)
    {
		m_Uid = uid;
		SetData(info.Type, info.Id, info.Count, default(Vector2), true, compare);
	}

	/// <summary>
	/// Renders by type code and binds a fresh click handler; a type outside 1 to 4 leaves the child
	/// visibility as it was and binds no handler.
	/// </summary>
	public void SetData(int type, int id, int count, Vector2 pos = default(Vector2), bool showOne = false, bool compare = false)
    {
		if (pos.Equals(default(Vector2)))
		{
			pos = Vector2.zero;
		}
		// Clears earlier handlers so a reused slot does not open several tips per click.
		button.onClick.RemoveAllListeners();
		if (type == 1)//item
		{
			m_Com_PetHead.collector.gameObject.SetActive(false);
			m_Com_Money1.collector.gameObject.SetActive(false);
			m_Com_Item.collector.gameObject.SetActive(true);
			if (!compare)
			{
				m_Com_Item.SetDataById(id, count, showOne, false, true);
			}
			else
            {
				// Compare mode colours the count by sufficiency: owning 3 when 5 are needed sets
				// isEnough to false and uses the first colour, while owning 5 or more sets it to
				// true.
				var curCount = Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, id);
				isEnough = curCount >= count;
				m_Com_Item.SetDataWithColor(id, count, curCount,"#f7534b", "#04ed1a", false);
			}
			// The lambda captures id and pos, so each click uses the values of this call.
			button.onClick.AddListener(() => {
				Manager<ItemManager>.Instance.ShowItemTemplate(id, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
			});
		}
		else if (type == 2||type == 4)
		{
			m_Com_PetHead.collector.gameObject.SetActive(true);
			m_Com_Item.collector.gameObject.SetActive(false);
			m_Com_Money1.collector.gameObject.SetActive(false);

			// A pet id missing from the enemy config table shows an empty head but still binds the
			// pet tip.
			var pet = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(id);
            if (pet!=null)
            {
				m_Com_PetHead.SetData(pet, false);
			}
			else
            {
				m_Com_PetHead.SetEmpty();
            }

			button.onClick.AddListener(() =>
			{
				Manager<PetManager>.Instance.ShowPetTemplate(id);
			});
		}
		else if (type == 3)
		{
			m_Com_PetHead.collector.gameObject.SetActive(false);
			m_Com_Item.collector.gameObject.SetActive(false);
			m_Com_Money1.collector.gameObject.SetActive(true);
			if (!compare)
            {
				m_Com_Money1.SetData((PROTO_CURRENCY)id, count);
			
			}
            else
            {
				// The money widget writes the sufficiency result straight into isEnough through
				// the ref argument.
				m_Com_Money1.SetCompareData((PROTO_CURRENCY)id, count, m_Uid, ref isEnough);
			}
			button.onClick.AddListener(() => { Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)id); });
		}
	}

	/// <summary>
	/// type selects how to read the award: 1 means by id from config, and 2 means a full embedded
	/// item or pet message.
	/// </summary>
	public void SetData(Proto_AwardData info, int type)
	{
		button.onClick.RemoveAllListeners();
		if (info.Tp == 1)
		{
			m_Com_PetHead.collector.gameObject.SetActive(false);
			m_Com_Money1.collector.gameObject.SetActive(false);
			m_Com_Item.collector.gameObject.SetActive(true);
			// Declared outside the branches so the click lambda sees the id that was resolved; if
			// type is neither 1 nor 2, it stays 0 and the handler opens id 0.
			int itemId = 0;
			if (type == 1)
			{
				itemId = info.Id;
				m_Com_Item.SetDataById(info.Id, info.Count, false, false, true);
			}
			else if (type == 2)
			{
                Proto_ItemData data1;
                // When Asbyte is set, the item comes serialized in Bitem and is parsed instead of
                // read from the Item field.
                if (info.Asbyte)
                {
                    data1 = NetManager.ReadMsg<Proto_ItemData>(info.Bitem.ToByteArray());
                }
                else
                {
                    data1 = info.Item;
                }
                itemId = data1.Id;
                m_Com_Item.SetData(data1, true, false, true);

            }
			button.onClick.AddListener(() => { Manager<ItemManager>.Instance.ShowItemTemplate(itemId, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f)); });
		}
		else if (info.Tp == 2 || info.Tp == 4)
		{
			m_Com_PetHead.collector.gameObject.SetActive(true);
			m_Com_Item.collector.gameObject.SetActive(false);
			m_Com_Money1.collector.gameObject.SetActive(false);

			if (type == 1)
			{
				var pet = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(info.Id);
				if (pet != null)
				{
					m_Com_PetHead.SetData(pet, false);
				}
				else
				{
					m_Com_PetHead.SetEmpty();
				}
				button.onClick.AddListener(() =>
				{
					Manager<PetManager>.Instance.ShowPetTemplate(info.Id);
				});
			}
			else if (type == 2)
            {


                Proto_PetInfo pet = info.Pet;
                // As with items, a byte-encoded pet in Bpet replaces the Pet field.
                if (info.Asbyte) {
                    pet = NetManager.ReadMsg<Proto_PetInfo>(info.Bpet.ToByteArray());
                }

                m_Com_PetHead.SetData(pet, false);
				button.onClick.AddListener(() =>
				{
					// Opens the full pet view from the embedded instance rather than a config
					// template by id.
					Manager<PetManager>.Instance.ShowPet(pet, Vector2.zero, PET_INFO_CLICK_TYPE.NONE);
				});
			}
		}
		else if (info.Tp == 3)
		{
			m_Com_PetHead.collector.gameObject.SetActive(false);
			m_Com_Item.collector.gameObject.SetActive(false);
			m_Com_Money1.collector.gameObject.SetActive(true);
			m_Com_Money1.SetData((PROTO_CURRENCY)info.Id, info.Count);
			button.onClick.AddListener(() => { Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)info.Id); });
		}
	}

	/// <summary>
	/// Resets to a blank item view, hides the drop tag and clears the sufficiency flag.
	/// </summary>
	public void SetEmpty() {
		m_Com_PetHead.SetEmpty();
		m_Com_Item.SetEmpty(false);
		m_Com_PetHead.collector.gameObject.SetActive(false);
		m_Com_Money1.collector.gameObject.SetActive(false);
		m_Com_Item.collector.gameObject.SetActive(true);
		m_Img_Tag.gameObject.SetActive(false);
		isEnough = false;
	}

	/// <summary>
	/// flg picks the drop tag sprite: 1, 2 and 3 each have their own, and any value of 4 or more
	/// uses the last one. Zero or less hides the tag and leaves the text position untouched.
	/// </summary>
	public void SetDropTag(int flg)
    {
		m_Img_Tag.gameObject.SetActive(flg > 0);
		if (flg>0)
        {
			string path = "";
			if (flg==1)
            {
				path = "assets/res/art/ui/atlastex/commoniconresource/drop_must.png";
			}
			else if (flg==2)
            {
				path = "assets/res/art/ui/atlastex/commoniconresource/drop_high.png";
			}
			else if (flg == 3)
			{
				path = "assets/res/art/ui/atlastex/commoniconresource/drop_middle.png";
			}
			else
			{
				path = "assets/res/art/ui/atlastex/commoniconresource/drop_low.png";
			}
			m_Img_Tag.LoadSpriteFromProject(path).SetNativeSize();
			// Tag 1 shifts the drop text to x 6.3, and the other tags use 3.5.
			m_Txt_Drop.rectTransform().anchoredPosition = flg == 1 ? new Vector2(6.3f, 0) : new Vector2(3.5f, 0);
        }
    }

    private void OnInit()
    {
		// Called at the end of InitGeneralObjects because it needs collector to be assigned.
		button = collector.gameObject.GetComponent<CustomButton>();
	}

    private void OnClear()
    {
		isEnough = false;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing if the object has no ReferenceCollector, which leaves every field unset.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();

        if (collector != null)
        {

			this.InitGeneralObjects(collector);
		}
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // The indices must match the prefab's reference order: 0 to 2 are the child widgets and 3
        // to 9 are the plain objects and images.
        var objs = collector.ReferenceMap;

		m_Com_Item = new Com_Item();
		m_Com_Item.InitGeneralObjects(objs[0] as ExportUI);
		m_Com_PetHead = new Com_PetHead();
		m_Com_PetHead.InitGeneralObjects(objs[1] as ExportUI);
		m_Com_Money1 = new Com_Money1();
		m_Com_Money1.InitGeneralObjects(objs[2] as ExportUI);
		m_Obj_Select = objs[3] as GameObject;
		m_Obj_limit = objs[4] as GameObject;
		m_Obj_special = objs[5] as GameObject;
        m_Obj_Hot = objs[6] as GameObject;
		m_Img_Tag = objs[7] as Image;
		m_Txt_Drop = objs[8] as TextMeshProUGUI;
		m_Img_Mask = objs[9] as Image;

		OnInit();
    }

    /// <summary>
    /// OnClear runs first, while the fields still hold references; each child is cleared before it
    /// is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
		OnClear();

		collector = null;

		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		m_Com_PetHead.ClearGeneralObjects();
		m_Com_PetHead = null;
		m_Com_Money1.ClearGeneralObjects();
		m_Com_Money1 = null;
		m_Obj_Select = null;
		m_Obj_limit = null;
		m_Obj_special = null;
		m_Obj_Hot = null;
		m_Img_Tag = null;
		m_Txt_Drop = null;
		m_Img_Mask = null;
	}


}
