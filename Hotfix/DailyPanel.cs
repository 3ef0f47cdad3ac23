/*
 * Holds the latest daily-expand reply for the page. Open stores the reply before showing, OnShow
 * hooks the close button and ActivityManager's events, and OnDestroy unhooks the events and drops
 * the data.
 */
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// Daily expansion page: opened by the server's daily-expand reply (ActivityManager); a later
/// reply while it is open arrives as ACTIVITY_TYPE_EVENT.DAILY_EXPAND.
/// </summary>
public class DailyPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/dailypanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;

    public Proto_SC_DailyExpand Info { get; private set; }
    private MEventHandle m_EventHandle;

    public DailyPanel() : base(EUILayer.Normal, EUIRepelType.NullRepel, EUIRepelType.NullRepel)
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            InitGeneralObjects(component);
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

    public void Open(Proto_SC_DailyExpand info)
    {
        // Info is set before Open, so it is already in place when the panel shows.
        Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_EventHandle = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);
    }

    protected override void OnDestroy()
    {
        // The ?. skips the removal when OnEvent is null. Info goes back to null so a later Open
        // starts without old data.
        Manager<ActivityManager>.Instance.OnEvent?.Remove(m_EventHandle);
        Info = null;
    }

    private void OnEvent(ACTIVITY_TYPE_EVENT type, object obj)
    {
        if (type == ACTIVITY_TYPE_EVENT.DAILY_EXPAND)
        {
            // Other event types leave Info alone; a payload that is not a Proto_SC_DailyExpand
            // sets it to null.
            Info = obj as Proto_SC_DailyExpand;
        }
    }
}
