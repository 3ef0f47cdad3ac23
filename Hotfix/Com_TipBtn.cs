using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_TipBtn : IUIGeneral
{
    public ReferenceCollector collector;
    public const string RESPATH = "assets/res/prefabs/ui/common/com_tipbtn.prefab";

    public TipsButton Button;

    private void OnInit()
    {
        Button = collector.gameObject.GetComponent<TipsButton>();
        Button.SetClickListener(OnClick);
    }

    private void OnClear()
    {
        Button.RemoveClickListener();
        Button = null;
    }
    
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
      
      OnInit();
   }

   public void ClearGeneralObjects() {
      OnClear();
      
      collector = null;
   }

   #region Events

   private void OnClick(CustomButton btn)
   {
      UIManager.GetUIPanel<TipsPanel>().Open(Button.ConfigId);
   }
   
   #endregion
}
