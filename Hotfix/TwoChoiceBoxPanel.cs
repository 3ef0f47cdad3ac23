/*
 * Shows a two-button choice dialog whose title, message, button captions and callbacks all come
 * from one MessageBoxData. Open(data) must be called before the panel shows, because OnShow reads
 * the stored data. The left button runs the cancel callback and the right button the confirm
 * callback, and each then closes the panel; the close button closes it without running either
 * callback.
 */
using Hotfix.Core;
using RChannelInternal;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TwoChoiceBoxPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/twochoiceboxpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public TMPro.TextMeshProUGUI m_Txt_ContentClient;
    public CustomButton m_Btn_ChoiceLeft;
    public CustomButton m_Btn_ChoiceRight;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds fields by position in ReferenceMap, so these indices must match the prefab's collector
    /// order.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        m_Btn_CloseEx = objs[2] as CustomButton;
        m_Txt_ContentClient = objs[3] as TMPro.TextMeshProUGUI;
        m_Btn_ChoiceLeft = objs[4] as CustomButton;
        m_Btn_ChoiceRight = objs[5] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Txt_Title = null;
        m_Btn_CloseEx = null;
        m_Txt_ContentClient = null;
        m_Btn_ChoiceLeft = null;
        m_Btn_ChoiceRight = null;
    }
    /// <summary>
    /// Data set by Open; OnShow dereferences it, so opening without data fails.
    /// </summary>
    MessageBoxData m_ClientInfo;

    public TwoChoiceBoxPanel() : base(EUILayer.Middle, EUIRepelType.None)
    {
    }
    
    public void Open(MessageBoxData data)
    {
        m_ClientInfo = data;
        this.Open();
    }

    /// <summary>
    /// The left button shows the cancel caption and the right button the submit caption, matching
    /// the callbacks they run.
    /// </summary>
    protected override void OnShow()
    {
        m_Btn_ChoiceLeft.onClick.AddListener(OnChoseLeft);
        m_Btn_ChoiceRight.onClick.AddListener(OnChoseRight);
        m_Btn_CloseEx.onClick.AddListener(Close);

        m_Txt_ContentClient.text = m_ClientInfo.msg;
        m_Txt_Title.text = m_ClientInfo.title;
        m_Btn_ChoiceLeft.Title.text = m_ClientInfo.cancelname;
        m_Btn_ChoiceRight.Title.text = m_ClientInfo.submitname;
    }

    protected override void OnDestroy()
    {
       
    }

    /// <summary>
    /// A null callback is skipped, but the panel closes either way.
    /// </summary>
    private void OnChoseLeft()
    {
        m_ClientInfo._cancelcallback?.Invoke();
        Close();
    }


    private void OnChoseRight()
    {
        m_ClientInfo._callback?.Invoke();
        Close();
    }
}
