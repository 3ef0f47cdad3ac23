/*
 * Wraps a slider together with a number label and an image that can stand in for the number at the
 * maximum. Dragging the slider updates nowValue and the label, then calls the registered callback
 * with the index stored by SetCallback. SetData sets the value without firing that callback.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Com_SettingPetBar : IUIGeneral
{
    #region 模板代码
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_settingpetbar.prefab";

    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Value;

    public Image m_Img_Bao;

    public Slider m_USld_SettingBar;

    private System.Action<int> m_Action;

    public  int nowValue;

    private int m_Index = 0;

    private bool m_InvokeCallback = false;

    private bool m_ShowBao = false;

    private void OnInit()
    {
        // Only changes made through the slider pass true, so only they reach the callback.
        m_USld_SettingBar.onValueChanged.AddListener((value) => { OnChangedSetting(value, true); });
    }


    private void OnClear()
    {
        m_InvokeCallback = false;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        
        m_Txt_Value = objs[0] as TextMeshProUGUI;

        m_Img_Bao = objs[1] as Image;

        m_USld_SettingBar = objs[2] as Slider;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        
        m_Txt_Value = null;

        m_Img_Bao = null;

        m_USld_SettingBar = null;
    }

    #endregion

    private void OnChangedSetting(float value,bool invokeCallback = false)
    {
        // The float is truncated, so 3.7 becomes 3.
        nowValue = (int)value;
        // Only when showBao is set does reaching maxValue swap the label for the image; otherwise
        // the visibility of both stays as it was.
        if (m_ShowBao)
        {
            m_Img_Bao.gameObject.SetActive(nowValue == m_USld_SettingBar.maxValue);
            m_Txt_Value.gameObject.SetActive(nowValue != m_USld_SettingBar.maxValue);
        }

        m_Txt_Value.text = nowValue.ToString();
        if (invokeCallback)
        {
            // The callback gets the bar's index rather than the value, so the receiver must read
            // nowValue for the value.
            m_Action?.Invoke(m_Index);
        }
    }

    public void SetData(int value, bool showBao = true)
    {
        // Setting the slider without notify keeps the listener silent. The call below then uses
        // the default of false, so no callback runs.
        m_USld_SettingBar.SetValueWithoutNotify(value);
        m_ShowBao = showBao;
        OnChangedSetting(value);
    }

    public void SetCallback(System.Action<int> action,int index)
    {
        m_Index = index;
        m_Action = action;
    }
}
