using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_Character : IUIGeneral {

   #region LuaField

   #endregion
   
   public ReferenceCollector collector;
   public const string RESPATH = "assets/res/prefabs/ui/common/old/com_character.prefab";

   public Com_UICharacterDisplay m_Com_UICharacterDisplay;

   public RectTransform m_Tran_HudRoot;

   public Image m_Img_LevelBg;

   public TextMeshProUGUI m_Txt_Level;

   public RectTransform m_Tran_NameBack;

   public TextMeshProUGUI m_Txt_NameLabel;

   public Image m_Img_Badge;

   public Image m_Img_Title;

   public TextMeshProUGUI m_Txt_TitleText;

   //-----------------------------
   #region

   #endregion

   #region


   public string GetResPath() {
      return RESPATH;
   }
   
   
   public void InitGeneralObjects(GameObject collectorObj) {
      var collector = collectorObj.GetComponent<ReferenceCollector>();
      if (collector != null) {
         InitGeneralObjects(collector);
      }
   }
   
   public void InitGeneralObjects(ReferenceCollector collector) {
      this.collector = collector;
      var binder = collector.ReferenceMap;
      m_Com_UICharacterDisplay = new Com_UICharacterDisplay();
      m_Com_UICharacterDisplay.InitGeneralObjects(binder[0] as ExportUI);
      m_Tran_HudRoot = binder[1] as RectTransform;
      m_Img_LevelBg = binder[2] as Image;
      m_Txt_Level = binder[3] as TextMeshProUGUI;
      m_Tran_NameBack = binder[4] as RectTransform;
      m_Txt_NameLabel = binder[5] as TextMeshProUGUI;
      m_Img_Badge = binder[6] as Image;
      m_Img_Title = binder[7] as Image;
      m_Txt_TitleText = binder[8] as TextMeshProUGUI;
   }

   public void ClearGeneralObjects() {
      collector = null;
      m_Com_UICharacterDisplay.ClearGeneralObjects();
      m_Com_UICharacterDisplay = null;
      m_Tran_HudRoot = null;
      m_Img_LevelBg = null;
      m_Txt_Level = null;
      m_Tran_NameBack = null;
      m_Txt_NameLabel = null;
      m_Img_Badge = null;
      m_Img_Title = null;
      m_Txt_TitleText = null;
   }
   #endregion


   public UICharacterUINodes ToCharacterDisplyer() {
      return new UICharacterUINodes() {
         uiCharacterDisplay = m_Com_UICharacterDisplay,
         hudRoot = m_Tran_HudRoot,
         txtCharacterName = m_Txt_NameLabel,
         imgTitleBg = m_Img_Title,
         txtTitleName = m_Txt_TitleText,
         imgBadge = m_Img_Badge,
         namePos = m_Tran_NameBack,
         titlePos = m_Img_Title.transform,
         levelName = m_Txt_Level,
         levelBg = m_Img_LevelBg.gameObject
      };
   }
}
