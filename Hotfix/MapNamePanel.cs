using TMPro;
using UnityEngine;

/// <summary>
/// A banner with a name (a map's, or a battle's opening such as a surprise attack) that shows for
/// a moment and closes by itself.
/// </summary>
public class MapNamePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapnamepanel.prefab";
    /// <summary>
    /// Seconds the banner stays up.
    /// </summary>
    public const float SHOW_TIME = 2f;
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Name;

    private string m_Name;
    private System.IDisposable m_CloseDelay;

    public MapNamePanel() : base(EUILayer.Top, EUIRepelType.None)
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
        var objs = collector.ReferenceMap;
        m_Txt_Name = objs[0] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Name = null;
    }

    public void Open(string name)
    {
        m_Name = name;
        if (eUIState == EUIState.Open)
        {
            OnShow();
        }
        else
        {
            Open();
        }
    }

    protected override void OnShow()
    {
        m_Txt_Name.text = m_Name;
        m_CloseDelay?.Dispose();
        m_CloseDelay = CommonUtils.DelaySecondDoAction(SHOW_TIME, Close);
    }

    protected override void OnDestroy()
    {
        m_CloseDelay?.Dispose();
        m_CloseDelay = null;
    }
}
