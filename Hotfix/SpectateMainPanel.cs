using UnityEngine;

/// <summary>
/// The spectate screen that BattleWatchManager opens; while it is open the watch data from the
/// server reaches BattleWatchManager.OnEvent. Its close button leaves it.
/// </summary>
public class SpectateMainPanel : UIPanel, IUIGeneral
{
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;

    public const string RESPATH = "assets/res/prefabs/ui/panels/spectate/spectatemainpanel.prefab";
    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var ab = collectorObj.GetComponent<ReferenceCollector>();
        if (ab is not null) InitGeneralObjects(ab);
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

    public SpectateMainPanel() : base(EUILayer.Normal)
    {
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
    }

    protected override void OnDestroy()
    {
    }
}
