using TMPro;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_Tips : IUIGeneral
{
    public ReferenceCollector collector;
    public const string RESPATH = "assets/res/prefabs/ui/common/com_tips.prefab";

    public TextMeshProUGUI m_Txt_Title;

    public TextMeshProUGUI m_Txt_Message;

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
      m_Txt_Title = binder[0] as TextMeshProUGUI;
      m_Txt_Message = binder[1] as TextMeshProUGUI;
   }

   public void ClearGeneralObjects() {
      collector = null;
      m_Txt_Title = null;
      m_Txt_Message = null;
   }
}
