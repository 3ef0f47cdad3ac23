/*
 * Shows the pet equipment page for one player uid: up to five pet heads, the selected pet's model,
 * six equipment slots and a grid of attribute rows. OnShow wires the head and slot buttons, clones
 * the attribute row template and calls RefreshPet, which picks a pet and hands it to
 * OnClickPetHead to fill the model, slots and attributes. The selection is kept in selectPet,
 * which is mirrored into PetManager.suitUpEquipPet, and the highlighted slot is kept in
 * selectEquip. Clicking a filled slot opens the item tip, whose action sends an equipment request,
 * and pet data change events for the same uid redraw the selected pet.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using TMPro;

/// <summary>
/// 宠物装备
/// </summary>
public class ChildPetEquipPanel:UIChild,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/childpetequippanel.prefab";

	public ReferenceCollector collector;
	public GameObject m_Obj_ShowPet; /*generate*/
	public Com_PetHead m_Com_PetHead1; /*generate*/
	public Com_PetHead m_Com_PetHead2; /*generate*/
	public Com_PetHead m_Com_PetHead3; /*generate*/
	public Com_PetHead m_Com_PetHead4; /*generate*/
	public Com_PetHead m_Com_PetHead5; /*generate*/
	public Com_PetAnimator m_Com_PetAnimator; /*generate*/
	public Com_Item m_Com_head; /*generate*/
	public Com_Item m_Com_ring; /*generate*/
	public Com_Item m_Com_weapon; /*generate*/
	public Com_Item m_Com_boots; /*generate*/
	public Com_Item m_Com_cloth; /*generate*/
	public Com_Item m_Com_crystal; /*generate*/
	public ScrollRect m_URollv_attributeScrollView; /*generate*/
	public Com_attrs m_Com_attrs; /*generate*/
	public GameObject m_Obj_Empty; /*generate*/

	public string GetResPath()
	{
		return RESPATH;
	}

	/// <summary>
	/// Does nothing when the object carries no ReferenceCollector, which leaves every field unset.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj) 
	{
		var _ec = collectorObj.GetComponent<ReferenceCollector>();
		if(_ec != null)
		{
			this.InitGeneralObjects(_ec);
		}
	}

	/// <summary>
	/// ReferenceMap is read by fixed position, so entries 0 to 15 in the prefab's collector must
	/// stay in this order and type; a wrong type yields null through the as cast.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;

		var objs = collector.ReferenceMap;
		this.m_Obj_ShowPet = objs[0] as GameObject;
		this.m_Com_PetHead1 = new global::Com_PetHead();
		this.m_Com_PetHead1.InitGeneralObjects(objs[1] as ExportUI);
		this.m_Com_PetHead2 = new global::Com_PetHead();
		this.m_Com_PetHead2.InitGeneralObjects(objs[2] as ExportUI);
		this.m_Com_PetHead3 = new global::Com_PetHead();
		this.m_Com_PetHead3.InitGeneralObjects(objs[3] as ExportUI);
		this.m_Com_PetHead4 = new global::Com_PetHead();
		this.m_Com_PetHead4.InitGeneralObjects(objs[4] as ExportUI);
		this.m_Com_PetHead5 = new global::Com_PetHead();
		this.m_Com_PetHead5.InitGeneralObjects(objs[5] as ExportUI);
		this.m_Com_PetAnimator = new global::Com_PetAnimator();
		this.m_Com_PetAnimator.InitGeneralObjects(objs[6] as ExportUI);
		this.m_Com_head = new global::Com_Item();
		this.m_Com_head.InitGeneralObjects(objs[7] as ExportUI);
		this.m_Com_ring = new global::Com_Item();
		this.m_Com_ring.InitGeneralObjects(objs[8] as ExportUI);
		this.m_Com_weapon = new global::Com_Item();
		this.m_Com_weapon.InitGeneralObjects(objs[9] as ExportUI);
		this.m_Com_boots = new global::Com_Item();
		this.m_Com_boots.InitGeneralObjects(objs[10] as ExportUI);
		this.m_Com_cloth = new global::Com_Item();
		this.m_Com_cloth.InitGeneralObjects(objs[11] as ExportUI);
		this.m_Com_crystal = new global::Com_Item();
		this.m_Com_crystal.InitGeneralObjects(objs[12] as ExportUI);
		this.m_URollv_attributeScrollView = objs[13] as ScrollRect;
		this.m_Com_attrs = new global::Com_attrs();
		this.m_Com_attrs.InitGeneralObjects(objs[14] as ExportUI);
		this.m_Obj_Empty = objs[15] as GameObject;
	}

	/// <summary>
	/// Calls ClearGeneralObjects on each wrapper before dropping it, so it needs a prior
	/// InitGeneralObjects; the attribute row clones made in OnShow are cleared in OnDestroy
	/// instead.
	/// </summary>
	public void ClearGeneralObjects()
	{
		this.collector = null;
		this.m_Obj_ShowPet = null;
		this.m_Com_PetHead1.ClearGeneralObjects();
		this.m_Com_PetHead1 = null;
		this.m_Com_PetHead2.ClearGeneralObjects();
		this.m_Com_PetHead2 = null;
		this.m_Com_PetHead3.ClearGeneralObjects();
		this.m_Com_PetHead3 = null;
		this.m_Com_PetHead4.ClearGeneralObjects();
		this.m_Com_PetHead4 = null;
		this.m_Com_PetHead5.ClearGeneralObjects();
		this.m_Com_PetHead5 = null;
		this.m_Com_PetAnimator.ClearGeneralObjects();
		this.m_Com_PetAnimator = null;
		this.m_Com_head.ClearGeneralObjects();
		this.m_Com_head = null;
		this.m_Com_ring.ClearGeneralObjects();
		this.m_Com_ring = null;
		this.m_Com_weapon.ClearGeneralObjects();
		this.m_Com_weapon = null;
		this.m_Com_boots.ClearGeneralObjects();
		this.m_Com_boots = null;
		this.m_Com_cloth.ClearGeneralObjects();
		this.m_Com_cloth = null;
		this.m_Com_crystal.ClearGeneralObjects();
		this.m_Com_crystal = null;
		this.m_URollv_attributeScrollView = null;
		this.m_Com_attrs.ClearGeneralObjects();
		this.m_Com_attrs = null;
		this.m_Obj_Empty = null;
	}

    /// <summary>
    /// Player uid whose pets are shown; it is set by Open or OnChangeUid and compared with the uid
    /// of pet data change events.
    /// </summary>
    private string m_Uid;

    /// <summary>
    /// Heads in slot order 1 to 5; index i shows m_PetDatas[i].
    /// </summary>
    private Com_PetHead[] m_PetHead;
    /// <summary>
    /// Slot order is weapon, cloth, head, boots, crystal, ring; index i matches petEquips[i] and
    /// equipType[i], so all three must change together.
    /// </summary>
    private Com_Item[] m_EquipItem;
    private List<PetData> m_PetDatas;
    private UICharacterEntity mCharacterEntity;

    /// <summary>
    /// Clones of the m_Com_attrs template, six per row of the attribute scroll content; index i
    /// shows attrs[i].
    /// </summary>
    private List<Com_attrs> attrObjList;

    /// <summary>
    /// Stores the uid before the base Open, because RefreshPet reads m_Uid.
    /// </summary>
    public void Open(UIBase ui, Transform trans,string uid)
    {
        m_Uid = uid;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_PetHead = new Com_PetHead[] { m_Com_PetHead1, m_Com_PetHead2, m_Com_PetHead3, m_Com_PetHead4, m_Com_PetHead5 };
        m_EquipItem = new Com_Item[] { m_Com_weapon,m_Com_cloth,m_Com_head,m_Com_boots,m_Com_crystal,m_Com_ring };
        
        attrObjList = new List<Com_attrs>();
        
        PlayerDataHolder.OnPetDataChanged += OnPetDataChange;

        for (int i = 0; i < m_PetHead.Length; i++)
        {
            // Copies i so each closure keeps its own index instead of the loop variable's final
            // value.
            var index = i;
            m_PetHead[index].Button.onClick.AddListener(() => { OnClickPetHead(index); });
        }
        
        for (int i = 0; i < m_EquipItem.Length; i++)
        {
            var index = i;
            m_EquipItem[index].m_Button.onClick.AddListener(() => { OnClickPetEquip(index); });
        }

        mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());

        // Each child of the scroll content is a row that gets six clones; with 3 children, 18
        // clones are made, and OnClickPetHead fills the first 17 from attrs and hides the 18th.
        for (int i = 0; i < m_URollv_attributeScrollView.content.childCount; i++)
        {
            var parent = m_URollv_attributeScrollView.content.GetChild(i);
            for (int j = i*6; j < i*6+6; j++)
            {   
                // The template is cloned, not reused, and each clone is activated, so the
                // template's own active state does not matter.
                var obj = GameObject.Instantiate(m_Com_attrs.collector.gameObject, parent).gameObject;

                Com_attrs item = new Com_attrs();
                item.InitGeneralObjects(obj);
                item.collector.gameObject.SetActive(true);
                attrObjList.Add(item);
            }
        }
        
        // Runs last because OnClickPetHead needs the arrays, the character entity and attrObjList
        // built above.
        RefreshPet();
    }

    protected override void OnDestroy()
    {
        // Removes the static event handler so PlayerDataHolder stops calling into this closed
        // panel; the shared suitUpEquipPet is also reset to -1 below.
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChange;

        m_PetDatas = null;
        mCharacterEntity?.Destroy();
        mCharacterEntity = null;

        for (int i = 0; i < attrObjList.Count; i++)
        {
            attrObjList[i].ClearGeneralObjects();
        }
        attrObjList.Clear();
        attrObjList = null;
        selectPet = -1;
        selectEquip = null;

        Manager<PetManager>.Instance.suitUpEquipPet = -1;
        cleanBagSelectCallback = null;
    }

    /// <summary>
    /// Switches to another uid's pets; selectPet is kept, and RefreshPet reuses it if that index is
    /// usable for the new uid.
    /// </summary>
    public void OnChangeUid(string uid)
    {
        m_Uid = uid;
        RefreshPet();
    }

    /// <summary>
    /// Keeps the current selectPet when that index holds a pet with useFlag 1, and otherwise
    /// selects the first such pet; with none, the show area is hidden and m_Obj_Empty is shown.
    /// Example: with pets [null, A, B], a selectPet of 0 gives firstpet 1 and selects head 1, while
    /// a selectPet of 2 keeps head 2.
    /// </summary>
    private void RefreshPet()
    {
        m_PetDatas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        // Reset here and set again by OnClickPetHead when a pet is selected, so it stays -1 when
        // the uid has no usable pet.
        Manager<PetManager>.Instance.suitUpEquipPet = -1;
        
        bool hasSelect = false;
        int firstpet = -1;
        for (int i = 0; i < m_PetDatas.Count; i++)
        {
            var petData = m_PetDatas[i];
            // Heads are indexed by pet position, so a gap leaves that head hidden rather than
            // shifting the later pets.
            if (petData != null && petData.useFlag == 1)
            {
                m_PetHead[i].SetData(petData.data);
                m_PetHead[i].collector.gameObject.SetActive(true);

                if (i == selectPet)
                {
                    hasSelect = true;
                }

                if (firstpet == -1)
                {
                    firstpet = i;
                }
            }
            else
            {
                m_PetHead[i].collector.gameObject.SetActive(false);
            }
        }
        m_Obj_ShowPet.SetActive(hasSelect || (firstpet != -1));
        m_Obj_Empty.SetActive(!hasSelect && firstpet == -1);
        if (hasSelect)
        {
            OnClickPetHead(selectPet);
        }
        else
        {
            if (firstpet != -1)
            {
                OnClickPetHead(firstpet);
            }
        }
    }
    
    //点击宠物头像
    int selectPet = -1;    
    /// <summary>
    /// Moves the selection marker, publishes the index to PetManager, shows the pet model and fills
    /// every slot and attribute row from m_PetDatas[petIndex]; OnPetDataChange calls it again to
    /// redraw the same pet.
    /// </summary>
    void OnClickPetHead(int petIndex)
    {
        if (selectPet != -1)
        {
            m_PetHead[selectPet].m_Img_Select.gameObject.SetActive(false);
        }
        
        selectPet = petIndex;
        Manager<PetManager>.Instance.suitUpEquipPet = petIndex;
        
        m_PetHead[selectPet].m_Img_Select.gameObject.SetActive(true);

        mCharacterEntity.SetPetData(m_PetDatas[petIndex]);
        var equips = m_PetDatas[petIndex].petEquips;
        for (int i = 0; i < m_EquipItem.Length; i++)
        {
           var equip = equips[i];
           // An empty slot, or one whose UseFlag is false, shows the placeholder sprite that
           // equipType names for that slot.
           if (equip != null && equip.UseFlag)
           {
               m_EquipItem[i].SetData(equip, true, false, true);
           }
           else
           {
               m_EquipItem[i].SetEmpty();
               m_EquipItem[i].m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/BagResource/" + equipType[i] + ".png").SetNativeSize();
           }
        }
        
        for (int i = 0; i < attrObjList.Count; i++)
        {
            // Rows past the end of attrs are hidden; rows within it are filled from the label and
            // the pet's data.
            if (i < attrs.Length)
            {
                attrObjList[i].SetData(attrs[i], m_PetDatas[petIndex].data);
            }
            else
            {
                attrObjList[i].collector.gameObject.SetActive(false);
            }
        }
    }

    GameObject selectEquip;
    /// <summary>
    /// Clears the outside selection through cleanBagSelectCallback, opens the item tip only for a
    /// filled slot, and moves the slot highlight even when the slot is empty.
    /// </summary>
    void OnClickPetEquip(int equipIndex)
    {
        cleanBagSelectCallback?.Invoke();
        
        // selectPet is -1 when the uid has no usable pet, and the slot buttons are still live then.
        if (selectPet == -1)
        {
            return;
        }
        var itemData = m_PetDatas[selectPet].petEquips[equipIndex];

        if (itemData != null && itemData.UseFlag)
        {
            // The tip's action button comes back through OnClickItemCallback.
            Manager<ItemManager>.Instance.ShowItem(itemData, new Vector2(268f,0f), Vector2.one*0.5f, Vector2.one*0.5f,
                ITEM_INFO_PANEL_TYPE.PET_EQUIP_BACKPACK,OnClickItemCallback);
        }

        if (selectEquip != null)
        {
            selectEquip.SetActive(false);
        }
        selectEquip = m_EquipItem[equipIndex].m_Obj_Select;
        selectEquip.SetActive(true);
    }

    /// <summary>
    /// On the tip's equip action, sends the PetManager equipment request with the tip's index,
    /// selectPet and m_Uid.
    /// </summary>
    void OnClickItemCallback(ITEM_INFO_CLICK_TYPE type, int index)
    {
        if (type == ITEM_INFO_CLICK_TYPE.PET_EQUIP_ACTION)
        {
            Manager<PetManager>.Instance.SendPetEquip("卸下装备", index, selectPet, m_Uid);
        }
    }

    /// <summary>
    /// Ignores changes for other uids and does nothing while no pet is selected.
    /// </summary>
    private void OnPetDataChange(string uid)
    {
        if (uid == m_Uid && selectPet != -1)
        {
            OnClickPetHead(selectPet);
        }
    }
    
    /// <summary>
    /// Set by the owner through CleanBagSelectCallback, invoked before each slot click and cleared
    /// on destroy.
    /// </summary>
    Action cleanBagSelectCallback;

    public void CleanBagSelectCallback(Action callback)
    {
        cleanBagSelectCallback = callback;
    }

    /// <summary>
    /// Only hides the slot highlight; selectEquip still points at it, so the next slot click hides
    /// it again before showing the new one.
    /// </summary>
    public void CleanSelect()
    {
        if (selectEquip != null)
        {
            selectEquip.SetActive(false);
        }
    }

    /// <summary>
    /// Placeholder sprite file names under the BagResource folder, in m_EquipItem slot order.
    /// </summary>
    string[] equipType = {"zd","kj","mz","xie","sj","xl"};
    
    /// <summary>
    /// Attribute labels in display order; their count decides how many attribute rows are shown.
    /// </summary>
    string[] attrs =
    {
        "攻击" ,"防御","敏捷" ,"回复","精神",  "生命" ,"魔量",  "必杀" ,"反击" ,"命中" ,"闪躲",  "中毒" ,"昏睡" ,"石化" ,"醉酒", "混乱" ,"遗忘"
    };
}
