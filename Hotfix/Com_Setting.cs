using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Automatically Generated,Do Not Edit It.
/// </summary>
public class Com_Setting : IUIGeneral
{
    public ReferenceCollector collector;
    
    public const string RESPATH = "assets/res/prefabs/ui/common/com_setting.prefab";

    public Slider m_USld_Switch;

    public GameObject m_Obj_Bg;

    public GameObject m_Obj_Off;

    public GameObject m_Obj_On;

    private Button m_Button;

    private Action<float> m_Action;

    public float Value
    {
        get => m_USld_Switch.value;
        set => m_USld_Switch.value = value;
    }

    private void OnInit()
    {
        m_Button = collector.GetComponent<Button>();
        m_Button.onClick.AddListener(OnClickBtn);
        m_USld_Switch.onValueChanged.AddListener(OnSwitchChange);
    }

    private void OnClear()
    {
        m_Button.onClick.RemoveAllListeners();
        m_Button = null;
        m_Action = null;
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
      m_USld_Switch = binder[0] as Slider;
      m_Obj_Bg = binder[1] as GameObject;
      m_Obj_Off = binder[2] as GameObject;
      m_Obj_On = binder[3] as GameObject;
      
      OnInit();
   }

   public void ClearGeneralObjects() {
      OnClear();
      
      collector = null;
      m_USld_Switch = null;
      m_Obj_Bg = null;
      m_Obj_Off = null;
      m_Obj_On = null;
   }
   
   public void SetAction(Action<float> action)
   {
       m_Action = action;
   }
   
   private void OnClickBtn()
   {
       var value = m_USld_Switch.value == 1 ? 0 : 1;
       m_USld_Switch.value = value;
       m_Action?.Invoke(value);
   }
   
   private void OnSwitchChange(float value)
   {
       m_Obj_Off.SetActive(value == 0);
       m_Obj_On.SetActive(value == 1);
       m_Obj_Bg.SetActive(value == 0);
   }
}
