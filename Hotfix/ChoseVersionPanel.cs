/*
 * Lets the player choose an edition before logging in. Each choice sets
 * AppManager.IsAdvancedVerSion and returns to LoginPanel, while Back returns without changing the
 * flag.
 */
using UnityEngine;

/// <summary>
/// Version choice that LoginPanel's switch button opens: the advanced or the classic edition
/// (AppManager.IsAdvancedVerSion); either choice, or back, returns to the login screen.
/// </summary>
public class ChoseVersionPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/choseversionpanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Advanced;
    public CustomButton m_Btn_Classic;
    public CustomButton m_Btn_Back;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // The order of the reference map must match the prefab: advanced, classic, then back.
        m_Btn_Advanced = objs[0] as CustomButton;
        m_Btn_Classic = objs[1] as CustomButton;
        m_Btn_Back = objs[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Advanced = null;
        m_Btn_Classic = null;
        m_Btn_Back = null;
    }

    public ChoseVersionPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }

    protected override void OnShow()
    {
        m_Btn_Advanced.onClick.AddListener(() => Chose(true));
        m_Btn_Classic.onClick.AddListener(() => Chose(false));
        m_Btn_Back.onClick.AddListener(BackToLogin);
    }

    protected override void OnDestroy()
    {
    }

    private void Chose(bool advanced)
    {
        // The flag is set before LoginPanel opens, so the login screen opens under the new choice.
        AppManager.IsAdvancedVerSion = advanced;
        BackToLogin();
    }

    private void BackToLogin()
    {
        // LoginPanel opens first, and this panel closes after it.
        UIManager.GetUIPanel<LoginPanel>().Open();
        Close();
    }
}
