using TMPro;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_TreatmentTargets : IUIGeneral {
   public ReferenceCollector collector;

   
   public const string RESPATH = "assets/res/prefabs/ui/common/com_treatmenttargets.prefab";

   public Com_PlayerHead m_Com_PlayerHead;

   public Com_PetHead m_Com_PetHead;

   public TextMeshProUGUI m_Txt_Name;

   public TextMeshProUGUI m_Txt_Healthy;

   public Image m_Img_Status;

   public Com_Money m_Com_Money;

   public Toggle toggle;
   //-----------------------------

   private void OnInit()
   {
      toggle = collector.gameObject.GetComponent<Toggle>();
      toggle.onValueChanged.AddListener(ChangeMoneyDB);
   }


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
      m_Com_PlayerHead = new Com_PlayerHead();
      m_Com_PlayerHead.InitGeneralObjects(binder[0] as ExportUI);
      m_Com_PetHead = new Com_PetHead();
      m_Com_PetHead.InitGeneralObjects(binder[1] as ExportUI);
      m_Txt_Name = binder[2] as TextMeshProUGUI;
      m_Txt_Healthy = binder[3] as TextMeshProUGUI;
      m_Img_Status = binder[4] as Image;
      m_Com_Money = new Com_Money();
      m_Com_Money.InitGeneralObjects(binder[5] as ExportUI);
      
      OnInit();
   }

   public void ClearGeneralObjects() {
      collector = null;
      m_Com_PlayerHead.ClearGeneralObjects();
      m_Com_PlayerHead = null;
      m_Com_PetHead.ClearGeneralObjects();
      m_Com_PetHead = null;
      m_Txt_Name = null;
      m_Txt_Healthy = null;
      m_Img_Status = null;
      m_Com_Money.ClearGeneralObjects();
      m_Com_Money = null;
   }
   #endregion

   public void SetPet(PetData petData, int price, string uid)
   {
      m_Com_PetHead.collector.gameObject.SetActive(true);
      m_Com_PlayerHead.collector.gameObject.SetActive(false);
      m_Txt_Name.text = petData.data.Name;
      m_Com_Money.SetBindCoin(uid, price);
      m_Img_Status.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(petData.data.Injury));
      m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(petData.data.Injury);
      m_Com_PetHead.SetData(petData.data, false, null);
   }

   public void SetPlayer(PlayerData player, int price, string uid)
   {
      m_Com_PetHead.collector.gameObject.SetActive(false);
      m_Com_PlayerHead.collector.gameObject.SetActive(true);
      m_Txt_Name.text = player.name;
      m_Com_Money.SetBindCoin(uid, price);
      m_Img_Status.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(player.Injury));
      m_Txt_Healthy.text = Manager<PetManager>.Instance.GetHealthyWord(player.Injury);
      m_Com_PlayerHead.SetData(player);
   }

   private void ChangeMoneyDB(bool ison)
   {
      if (ison)
      {
         m_Com_Money.m_Bg.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/StoreResource/sdsl_db_xz.png");   
      }
      else
      {
         m_Com_Money.m_Bg.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/StoreResource/sdsl_db.png");
      }
   }
}
