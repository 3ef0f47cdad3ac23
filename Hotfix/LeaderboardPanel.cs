/*
 * Shows the leaderboards prefab on the normal layer and wires only its close button. It holds no
 * data and releases nothing on destroy.
 */
using UnityEngine;

/// <summary>
/// The leaderboards screen that LeaderboardManager opens (the HUD's top button); closes on its button.
/// </summary>
public class LeaderboardPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/leaderboardpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;

    /// <summary>
    /// Unlike most panels here, this one passes a single repel type to the base constructor.
    /// </summary>
    public LeaderboardPanel() : base(EUILayer.Normal, EUIRepelType.None)
    {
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
        // The close button must be the first slot of the prefab's ReferenceMap, since it is read
        // by position.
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
