using UnityEngine;

/// <summary>
/// The friends and mail screen, opened on the mail page for a role by the HUD's mail button
/// (MiddleBtnsPanel); closes on its button.
/// </summary>
public class FriendPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/friendpanel/friendpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;


    public FriendPanel() : base(EUILayer.Normal, EUIRepelType.None)
    {
    }

    public void OpenMail(string uid)
    {
        Open();
    }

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

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        m_Btn_Close = collector.ReferenceMap[0] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
    }

    protected override void OnDestroy()
    {
    }
}
