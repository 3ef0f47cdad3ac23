using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_Tech : IUIGeneral
{
    public ReferenceCollector collector;
    
    public const string RESPATH = "assets/res/prefabs/ui/common/com_tech.prefab";

    public Image m_Img_Select;

    public TextMeshProUGUI m_Txt_Name1;

    public TextMeshProUGUI m_Txt_Level;

    public TextMeshProUGUI m_Txt_Mp;

    public Image m_Img_Mask;

    private CustomButton m_Button;

    private Image m_BG;
    private MagicData m_Magic;
    private Proto_TechData m_TechInfo;
    private Action<MagicData, Proto_TechData> m_Callback;

    private void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtn);
        m_BG = collector.GetComponent<Image>();
    }

    private void OnClear()
    {
        m_Magic = null;
        m_TechInfo = null;
        m_Button?.onClick.RemoveListener(OnClickBtn);
        m_Button = null;
        m_Callback = null;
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
      m_Img_Select = binder[0] as Image;
      m_Txt_Name1 = binder[1] as TextMeshProUGUI;
      m_Txt_Level = binder[2] as TextMeshProUGUI;
      m_Txt_Mp = binder[3] as TextMeshProUGUI;
      m_Img_Mask = binder[4] as Image;
      
      OnInit();
   }

   public void ClearGeneralObjects() {
      OnClear();

      collector = null;
      m_Img_Select = null;
      m_Txt_Name1 = null;
      m_Txt_Level = null;
      m_Txt_Mp = null;
      m_Img_Mask = null;
   }

   private bool skillCanUse;

   public void OnClickBtn()
   {
       if (!skillCanUse && BattleDataHolder.IsInBattle)
       {
           Manager<NotifyManager>.Instance.Tip("无法使用该技能");
           return;
       }
       m_Callback?.Invoke(m_Magic, m_TechInfo);
   }

   public void SetData(string uid, MagicData magic, Proto_TechData tech, Action<MagicData, Proto_TechData> _callback)
   {
       m_TechInfo = tech;
       m_Magic = magic;
       m_Callback = _callback;
       if (tech != null && tech.Use)
       {
           var playerData = PlayerDataHolder.GetPlayerFromUid(uid);
           m_Txt_Level.text = $"Lv.{tech.Level}";
           m_Txt_Name1.text = tech.Name;
           m_Txt_Mp.text = $"{tech.Fp}fp";

           if (playerData.mp < tech.Fp || !tech.Flg)
           {
               m_Img_Mask.gameObject.SetActive(true);
               skillCanUse = false;
           }
           else
           {
               m_Img_Mask.gameObject.SetActive(false);
               skillCanUse = true;
           }
           
           collector.gameObject.SetActive(true);
           return;
       }
       collector.gameObject.SetActive(false);
   }

   public void SetSelect(bool select)
   {
       m_Img_Select.gameObject.SetActive(select);
   }
}
