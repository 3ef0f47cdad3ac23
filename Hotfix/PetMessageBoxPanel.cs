/*
 * Shows a confirm/cancel message box with a detail text and a "not today" toggle whose state is
 * kept in PlayerPrefs per type and uid. Callers use Open(uid, type, txt, action) to store the
 * inputs before the base Open leads to OnShow, which wires the buttons and syncs the toggle with
 * the stored flag. Confirming runs the stored action and, if the flag is set, records today's date
 * under a second key built from the same type and uid.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PetMessageBoxPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petmessageboxpanel.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public TextMeshProUGUI m_Txt_Detial;
    public Toggle m_UTog_NotShowToday;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;

    string m_Str;//内容
    string m_Type;//判断类型
    Action m_Action;//确定执行的方法
    string m_Uid;

    public string GetResPath() => RESPATH;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// Widgets are read by position from ReferenceMap, so indices 0 to 5 must match the prefab's
    /// collector order; an entry of another type leaves its field null.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        m_Txt_Title = data[0] as TextMeshProUGUI; 
        m_Btn_CloseEx = data[1] as CustomButton; 
        m_Txt_Detial = data[2] as TextMeshProUGUI; 
        m_UTog_NotShowToday = data[3] as Toggle; 
        m_Btn_Cancel = data[4] as CustomButton; 
        m_Btn_Confirm = data[5] as CustomButton; 

    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Txt_Title = null;
        m_Btn_CloseEx = null;
        m_Txt_Detial = null;
        m_UTog_NotShowToday = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;

    }
    public PetMessageBoxPanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(string uid,string type,string txt,Action action)
    {
        m_Str = txt;
        m_Type = type;
        m_Action = action;
        m_Uid = uid;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(Close);
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_Confirm.onClick.AddListener(OnClickConfirmCallback);
        m_Txt_Detial.text = m_Str;
        // Writes "true" or "false" under DontShowToday_{type}_{uid}; for example, type "feed" and
        // uid "1001" give DontShowToday_feed_1001.
        m_UTog_NotShowToday.onValueChanged.AddListener((bool ison)=> 
        {
            if (ison)
            {
                PlayerPrefs.SetString("DontShowToday_" + m_Type+"_"+m_Uid, "true");
            }
            else
            {

                PlayerPrefs.SetString("DontShowToday_" + m_Type + "_" + m_Uid, "false");
            }
        });

        // The listener is already attached, so if assigning isOn changes the toggle it fires and
        // writes back the flag just read. A missing key reads as an empty string and counts as
        // off.
        if (PlayerPrefs.GetString("DontShowToday_" + m_Type+"_"+m_Uid) == "true")
        {
            m_UTog_NotShowToday.isOn = true;
        }
        else
        {
            m_UTog_NotShowToday.isOn = false;
        }
    }

    protected override void OnDestroy()
    {

    }

    /// <summary>
    /// The action runs first and the flag is checked afterwards, so the date is written only if the
    /// toggle was on at confirm time.
    /// </summary>
    private void OnClickConfirmCallback()
    {
        m_Action?.Invoke();
        if (PlayerPrefs.GetString("DontShowToday_" + m_Type + "_" + m_Uid) == "true")
        {
            // DateTime.Today.ToString() uses the current culture's format, so any reader of this
            // key must parse it the same way.
            PlayerPrefs.SetString("ShowNoticeTime_" + m_Type + "_" + m_Uid, DateTime.Today.ToString());
        }
        Close();
    }
}
