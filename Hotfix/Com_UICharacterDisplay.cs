using TMPro;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_UICharacterDisplay : IUIGeneral {
   public ReferenceCollector collector;

   
   public const string RESPATH = "assets/res/prefabs/ui/common/com_uicharacterdisplay.prefab";

   public ImagePopulateModify m_Img_Character;

   //-----------------------------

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
      m_Img_Character = binder[0] as ImagePopulateModify;
   }

   public void ClearGeneralObjects() {
      collector = null;
      m_Img_Character = null;
   }
   #endregion
}
