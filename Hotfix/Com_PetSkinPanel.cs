/*
 * Runs the pet skin page, which holds a recycling grid of skin cells, a preview of the selected
 * skin, its attribute rows, and the unlock and equip buttons. SetData loads the pet's skin list,
 * then reloads the grid for a different pet or refreshes it for the same pet. The grid calls
 * OnRefreshSkinItem for each cell it fills, and a cell click goes through OnClickPetSkin to
 * RefreshPetSkinShow. Shared selection state is m_LastPageIdx, the selected list index, and
 * m_LastInsId, the instance id of the highlighted cell. The button handlers only send requests
 * through PetManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Com_PetSkinPanel : IUIGeneral {
    public const string RESPATH =
        "assets/res/prefabs/ui/panels/petmainpanel/petskinpanel/com_petskinpanel.prefab";

    #region ExportFields
    public ReferenceCollector collector;
    public LoopGridScroll m_GRoll_ScrollView; // groll-scrollview
    public TMPro.TextMeshProUGUI m_Txt_SkinName; // txtskinname
    public Com_AttrItem m_Com_AttrItem;
    public GameObject m_Obj_Content; // objcontent
    public Com_PetAnimator m_Com_PetAnimator;
    public CustomButton m_Btn_Unlock; // btnunlock
    public CustomButton m_Btn_EquipSkin; // btnequipskin
    public TMPro.TextMeshProUGUI m_Txt_EquipSkin; // txtEquipSkin
    public CustomButton m_Btn_EquipAttr; // btnequipattr
    public TMPro.TextMeshProUGUI m_Txt_EquipAttr; // txtEquipAttr
    #endregion

    private string m_Uid;
    public PetData m_PetData;
    public Proto_PetInfo m_Info;
    private List<PetSkin> m_PetSkin;
    /// <summary>
    /// Holds the index of the pet being shown. Starting at -1 makes the first SetData take the
    /// reload path unless a pet's Index is -1.
    /// </summary>
    private int m_CurIdx = -1;
    
    private UICharacterEntity m_CharacterEntity;

    /// <summary>
    /// Cell wrappers are keyed by the GetInstanceID of the recycled grid GameObject. Each pooled
    /// cell is bound once and reused for whatever skin index it later shows.
    /// </summary>
    private Dictionary<int, Com_PetSkinItem> m_PetSkinDic;

    /// <summary>
    /// Holds the instance id of the cell whose status image is lit, with 0 meaning none is recorded
    /// yet. It is used only to switch that highlight off on the next click.
    /// </summary>
    private int m_LastInsId;
    private int m_LastPageIdx;

    private PetSkin m_CurSkinData;
    /// <summary>
    /// Pools the attribute rows cloned from the Com_AttrItem template. When the skin changes, rows
    /// are hidden and reused rather than destroyed.
    /// </summary>
    private List<PetSkinAttrItem> m_SkinAttrLst;
    
    private void OnInit() {
        m_SkinAttrLst = new List<PetSkinAttrItem>();
        
        m_GRoll_ScrollView.OnCellValid = OnRefreshSkinItem;
        
        m_Btn_Unlock.onClick.AddListener(OnClickUnlock);
        m_Btn_EquipSkin.onClick.AddListener(OnClickEquipSkin);
        m_Btn_EquipAttr.onClick.AddListener(OnClickEquipAttr);
    }

    private void OnClear() {
        if (m_PetSkinDic != null) {
            foreach (Com_PetSkinItem item in m_PetSkinDic.Values) {
                item.ClearGeneralObjects();
            }
        }
        m_PetSkinDic = null;
        m_SkinAttrLst = null;
        m_CharacterEntity?.Destroy();
        m_CharacterEntity = null;
    }

    #region UIBase

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null) {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] tmpObjectArray = collector.ReferenceMap;
        m_GRoll_ScrollView = tmpObjectArray[0] as LoopGridScroll;
        m_Txt_SkinName = tmpObjectArray[1] as TMPro.TextMeshProUGUI;
        m_Com_AttrItem = new Com_AttrItem();
        m_Com_AttrItem.InitGeneralObjects(tmpObjectArray[2] as ExportUI);
        m_Obj_Content = tmpObjectArray[3] as GameObject;
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(tmpObjectArray[4] as ExportUI);
        m_Btn_Unlock = tmpObjectArray[5] as CustomButton;
        m_Btn_EquipSkin = tmpObjectArray[6] as CustomButton;
        m_Txt_EquipSkin = tmpObjectArray[7] as TMPro.TextMeshProUGUI;
        m_Btn_EquipAttr = tmpObjectArray[8] as CustomButton;
        m_Txt_EquipAttr = tmpObjectArray[9] as TMPro.TextMeshProUGUI;

        OnInit();
    }

    public void ClearGeneralObjects() {
        OnClear();
        collector = null;
        m_GRoll_ScrollView = null;
        m_Txt_SkinName = null;
        m_Com_AttrItem.ClearGeneralObjects();
        m_Com_AttrItem = null;
        m_Obj_Content = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
        m_Btn_Unlock = null;
        m_Btn_EquipSkin = null;
        m_Txt_EquipSkin = null;
        m_Btn_EquipAttr = null;
        m_Txt_EquipAttr = null;
    }
    #endregion

    public void SetData(string uid, PetData info) {
        m_Uid = uid;
        m_PetData = info;
        m_Info = info.data;

        // Switching to another pet resets the selection to the first skin. Refreshing the same pet
        // keeps the chosen skin.
        if (m_CurIdx != info.data.Index) {
            m_LastInsId = 0;
            m_LastPageIdx = 0;
        }
        
        if (m_PetSkinDic == null) {
            m_PetSkinDic = new Dictionary<int, Com_PetSkinItem>();
        }
        // GetSkinData must return at least one skin, because RefreshPetSkinShow indexes the list
        // at m_LastPageIdx.
        m_PetSkin = info.GetSkinData();
        if (m_CurIdx != info.data.Index) {
            m_GRoll_ScrollView.Load(m_PetSkin.Count, 0);
        }
        else {
            m_GRoll_ScrollView.Refresh();
        }
        
        m_CurIdx = info.data.Index;
        if (m_CharacterEntity == null) {
            m_CharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        }

        RefreshPetSkinShow();
    }

    public void OnRefreshSkinItem(int index, GameObject obj) {
        var objId = obj.GetInstanceID();
        PetSkin petData = m_PetSkin[index];
        
        Com_PetSkinItem petSkinItem;
        if (m_PetSkinDic.ContainsKey(objId)) {
            petSkinItem = m_PetSkinDic[objId];
            // A reused cell still holds the click closure for its previous index, so that closure
            // is removed before a new one is added. Otherwise one click would fire several
            // selections.
            petSkinItem.m_Btn_Select.onClick.RemoveAllListeners();
        }
        else {
            petSkinItem = new Com_PetSkinItem();
            petSkinItem.InitGeneralObjects(obj);
            m_PetSkinDic.Add(objId, petSkinItem);
        }
        
        // While no cell is recorded, the first cell refreshed becomes m_LastInsId. This gives
        // OnClickPetSkin a cell whose highlight it can turn off.
        if (m_LastInsId == 0) {
            m_LastInsId = objId;
        }
        petSkinItem.RefreshItem(petData);
        petSkinItem.m_Img_Mask.gameObject.SetActive(!petData.IsUnlock);
        // The highlight follows the skin index, not the cell, so a scrolled cell lights up only
        // while it shows the selected skin.
        petSkinItem.m_Img_Status.gameObject.SetActive(m_LastPageIdx == index);
        
        petSkinItem.m_Btn_Select.onClick.AddListener(() => {
            // index and objId are captured on each call, so each closure reports the skin this
            // cell showed when it was bound.
            OnClickPetSkin(index, objId);
        });
        
    }

    private void RefreshPetSkinShow() {
        // Reads the skin at m_LastPageIdx and rebuilds the preview, the labels and the attribute
        // rows from it.
        m_CurSkinData = m_PetSkin[m_LastPageIdx];
        
        m_Txt_SkinName.text = m_CurSkinData.PetSkinConfig.SkinName;
        m_Btn_Unlock.gameObject.SetActive(!m_CurSkinData.IsUnlock);
        m_Btn_EquipSkin.gameObject.SetActive(m_CurSkinData.IsUnlock);
        m_Btn_EquipAttr.gameObject.SetActive(m_CurSkinData.IsUnlock);
        m_CharacterEntity.UIDisplaySys.ResetData();
        m_CharacterEntity.UIDisplaySys.SetAnimId((uint)m_CurSkinData.PetSkinConfig.SkinId);
        m_CharacterEntity.UIDisplaySys.PlayIdle();
        m_CharacterEntity.UIDisplaySys.SetOutline(false);

        // Each label picks one of two texts, based on the skin's equip state and the attribute's
        // equip state.
        m_Txt_EquipSkin.text = m_CurSkinData.GetEquipSkinState() ? "卸下皮肤" : "使用皮肤";
        m_Txt_EquipAttr.text = m_CurSkinData.GetEquipAttrState() ? "卸下属性" : "使用属性";

        // All pooled rows are hidden first, so rows beyond the new skin's attribute count stay
        // hidden. For example, going from 3 attributes to 2 reuses rows 0 and 1 and leaves row 2
        // inactive.
        foreach (var item in m_SkinAttrLst) {
            item.collector.gameObject.SetActive(false);
        }
        
        var attrDic = m_CurSkinData.PetSkinConfig.Attr;
        int index = 0;
        foreach (var keyValuePair in attrDic) {
            PetSkinAttrItem skinAttr;
            if (m_SkinAttrLst.Count > index) {
                skinAttr = m_SkinAttrLst[index];
            }
            else {
                skinAttr = new PetSkinAttrItem();
                // Clones the template's collector under m_Obj_Content only when the pool is
                // shorter than the attribute list.
                var newObj = UnityEngine.Object.Instantiate(m_Com_AttrItem.collector, m_Obj_Content.transform);
                skinAttr.InitGeneralObjects(newObj);
                m_SkinAttrLst.Add(skinAttr);
            }
            skinAttr.collector.gameObject.SetActive(true);
            skinAttr.m_Txt_AttrName.text = Manager<PlayerManager>.Instance.GetAttrName(keyValuePair.Key, out bool isPercent);

            // isPercent from GetAttrName chooses the suffix, so a value of 10 shows as "+10%" when
            // it is a percentage and "+10" otherwise.
            if (isPercent) {
                skinAttr.m_Txt_AttrValue.text = $"+{keyValuePair.Value}%";
            }
            else {
                skinAttr.m_Txt_AttrValue.text = $"+{keyValuePair.Value}";
            }
            index++;
        }
    }

    private void OnClickPetSkin(int pageIdx, int code) {
        // The recorded id may not be a key, for example 0 before any cell was refreshed, which is
        // why the lookup is checked first.
        if (m_PetSkinDic.ContainsKey(m_LastInsId)) {
            m_PetSkinDic[m_LastInsId].m_Img_Status.gameObject.SetActive(false);
        }
        
        m_LastInsId = code;
        m_LastPageIdx = pageIdx;
        m_PetSkinDic[m_LastInsId].m_Img_Status.gameObject.SetActive(true);
        RefreshPetSkinShow();
    }

    #region Click

    private void OnClickUnlock() {
        // Each handler sends an action text with the pet's index, the selected skin's SkinIndex
        // and PetId, and the uid from SetData. Labels and buttons change only when SetData runs
        // again or a skin is clicked.
        Manager<PetManager>.Instance.SendPetSkinData("激活皮肤", m_PetData.data.Index, m_CurSkinData.PetSkinConfig.SkinIndex, m_CurSkinData.PetSkinConfig.PetId, m_Uid);
    }

    private void OnClickEquipSkin() {
        string actionText = "穿戴皮肤";
        if (m_CurSkinData.GetEquipSkinState()) {
            actionText = "卸下皮肤";
        }
        Manager<PetManager>.Instance.SendPetSkinData(actionText, m_PetData.data.Index, m_CurSkinData.PetSkinConfig.SkinIndex, m_CurSkinData.PetSkinConfig.PetId, m_Uid);
    }

    private void OnClickEquipAttr() {
        string actionText = "穿戴属性";
        if (m_CurSkinData.GetEquipAttrState()) {
            actionText = "卸下属性";
        }
        Manager<PetManager>.Instance.SendPetSkinData(actionText, m_PetData.data.Index, m_CurSkinData.PetSkinConfig.SkinIndex, m_CurSkinData.PetSkinConfig.PetId, m_Uid);
    }
    #endregion
}
