using TMPro;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_TogSetting : IUIGeneral
{
    public ReferenceCollector collector;
    public const string RESPATH = "assets/res/prefabs/ui/common/com_togsetting.prefab";

    public Toggle m_UTog_Selected;

    public TextMeshProUGUI m_Txt_Title;

    public string GetResPath()
    {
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
      m_UTog_Selected = binder[0] as Toggle;
      m_Txt_Title = binder[1] as TextMeshProUGUI;
   }

   public void ClearGeneralObjects() {
      collector = null;
      m_UTog_Selected = null;
      m_Txt_Title = null;
   }
}
