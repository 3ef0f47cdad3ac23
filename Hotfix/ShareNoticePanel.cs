/*
 * A tips-layer notice panel with four active buttons. Close shuts the panel, Go opens activity 5
 * and then closes, and each of the two pet buttons shows a fixed pet template without closing.
 * InitGeneralObjects binds five references by index, and OnShow attaches the listeners. m_Btn_BG
 * is bound but gets no listener here. The constructor sets a custom repel group and queue group
 * after the base layer settings.
 */
using Moli;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ShareNoticePanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/sharenoticepanel.prefab";
    #region 模板方法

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

    /// <summary>
    /// Indices 0 to 4 must follow the collector's ReferenceMap order; a mismatch leaves the field
    /// null rather than throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_BG = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Btn_Go = objs[2] as CustomButton;
        m_Btn_Pet1 = objs[3] as CustomButton;
        m_Btn_Pet2 = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_BG = null;
        m_Btn_Close = null;
        m_Btn_Go = null;
        m_Btn_Pet1 = null;
        m_Btn_Pet2 = null;
    }
    #endregion
    
    public ReferenceCollector collector;
    public Button m_Btn_BG;
    public CustomButton m_Btn_Close;
    public CustomButton m_Btn_Go;
    public CustomButton m_Btn_Pet1;
    public CustomButton m_Btn_Pet2;
    public ShareNoticePanel() : base(EUILayer.Tips, EUIRepelType.TipsPop, EUIRepelType.FullScreen, 0)
    {
        // Both fields are assigned after the base constructor has run with the layer and repel
        // arguments.
        customRepelGroupId = 511;
        eUIQueueGroup = 1;
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Go.onClick.AddListener(OnClickGoCallback);
        m_Btn_Pet1.onClick.AddListener(OnClickBtn1Callback);
        m_Btn_Pet2.onClick.AddListener(OnClickBtn2Callback);
    }

    protected override void OnDestroy()
    {
        
    }

    /// <summary>
    /// OpenActivity is called before Close, so the activity is requested while this panel is still
    /// open.
    /// </summary>
    private void OnClickGoCallback()
    {
        Manager<ActivityManager>.Instance.OpenActivity(5);
        Close();
    }
    
    /// <summary>
    /// Neither pet button closes the panel, so the notice stays behind the template view.
    /// </summary>
    private void OnClickBtn1Callback()
    {
        Manager<PetManager>.Instance.ShowPetTemplate(431004);
    }
    
    private void OnClickBtn2Callback()
    {
        Manager<PetManager>.Instance.ShowPetTemplate(431006);
    }
}
