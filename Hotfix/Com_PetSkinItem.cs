/*
 * Shows one pet skin as a grid cell. RefreshItem stores the PetSkin and replaces the cell's
 * UICharacterEntity with a new one built on the embedded Com_PetAnimator. RefreshBasisShow then
 * writes the skin name and plays that skin's idle animation without an outline. The mask image,
 * the status image and the select button are driven by Com_PetSkinPanel, not by this class.
 * ClearGeneralObjects destroys the character entity before it releases the child animator.
 */
using UnityEngine.UI;
using UnityEngine;

public class Com_PetSkinItem : IUIGeneral {
    public const string RESPATH =
        "assets/res/prefabs/ui/panels/petmainpanel/petskinpanel/com_petskinitem.prefab";

    #region ExportFields

    public ReferenceCollector collector;
    public Image m_Img_Status; // imgstatus
    public TMPro.TextMeshProUGUI m_Txt_SkinName; // txtskinname
    public Com_PetAnimator m_Com_PetAnimator;
    public CustomButton m_Btn_Select; // btnselect
    public Image m_Img_Mask; // imgmask
    
    #endregion

    private PetSkin m_PetSkin;
    private UICharacterEntity m_CharacterEntity;
    
    private void OnInit() {
    }

    private void OnClear() {
        m_PetSkin = null;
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
        m_Img_Status = tmpObjectArray[0] as Image;
        m_Txt_SkinName = tmpObjectArray[1] as TMPro.TextMeshProUGUI;
        m_Com_PetAnimator = new Com_PetAnimator();
        m_Com_PetAnimator.InitGeneralObjects(tmpObjectArray[2] as ExportUI);
        m_Btn_Select = tmpObjectArray[3] as CustomButton;
        m_Img_Mask = tmpObjectArray[4] as Image;
        
        OnInit();
    }

    public void ClearGeneralObjects() {
        OnClear();
        collector = null;
        m_Img_Status = null;
        m_Txt_SkinName = null;
        m_Com_PetAnimator.ClearGeneralObjects();
        m_Com_PetAnimator = null;
        m_Btn_Select = null;
        m_Img_Mask = null;
    }
    #endregion
    

    public void RefreshItem(PetSkin petSkin) {
        m_PetSkin = petSkin;
        // Destroying and recreating the entity on each refresh keeps a recycled cell from carrying
        // the previous skin's display.
        m_CharacterEntity?.Destroy();
        m_CharacterEntity = null;
        if (m_CharacterEntity == null) {
            m_CharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());
        }
        RefreshBasisShow();
    }

    /// <summary>
    /// RefreshItem must have run first, because this method reads m_PetSkin and m_CharacterEntity
    /// without null checks. SkinId is cast to uint for SetAnimId.
    /// </summary>
    public void RefreshBasisShow() {
        m_Txt_SkinName.text = m_PetSkin.PetSkinConfig.SkinName;
        m_CharacterEntity.UIDisplaySys.SetAnimId((uint)m_PetSkin.PetSkinConfig.SkinId);
        m_CharacterEntity.UIDisplaySys.PlayIdle();
        m_CharacterEntity.UIDisplaySys.SetOutline(false);
    }
}
