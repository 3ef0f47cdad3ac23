/*
 * Holds the server's peak duel info for the page and keeps the latest ranking reply. Open stores
 * the info before the base Open shows the page. OnShow wires the close and rank buttons and
 * subscribes to PVPActivityManager's events. It keeps the handle so OnDestroy can unsubscribe and
 * drop both protocol objects.
 */
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// The peak duel page, opened by the server's duel reply (PVPActivityManager); its rank button asks
/// for the ranking ("ListInfo"), which arrives as PVP_ACTIVITY_TYPE.Flurry_PK.
/// </summary>
public class FlurryPKPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/flurrypkpanel/flurrypkpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public CustomButton m_Btn_Rank;

    public Proto_SC_Flurry Info { get; private set; }
    public Proto_SC_FlurryPkRank Rank { get; private set; }
    private MEventHandle m_EventHandle;

    public FlurryPKPanel() : base(EUILayer.Normal, EUIRepelType.NullRepel, EUIRepelType.NullRepel)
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
        // Slots are read by position, so the prefab's ReferenceMap must keep the close button
        // first and the rank button second. A slot of another type leaves the field null through
        // as.
        m_Btn_Close = collector.ReferenceMap[0] as CustomButton;
        m_Btn_Rank = collector.ReferenceMap[1] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Btn_Rank = null;
    }

    public void Open(Proto_SC_Flurry info)
    {
        Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Rank.onClick.AddListener(() => Manager<PVPActivityManager>.Instance.SendFlurryPKMsg("ListInfo", PlayerDataHolder.SelectPlayerUid));
        m_EventHandle = Manager<PVPActivityManager>.Instance.OnEvent.Add(OnEvent);
    }

    protected override void OnDestroy()
    {
        Manager<PVPActivityManager>.Instance.OnEvent?.Remove(m_EventHandle);
        Info = null;
        Rank = null;
    }

    private void OnEvent(PVP_ACTIVITY_TYPE type, object obj)
    {
        if (type == PVP_ACTIVITY_TYPE.Flurry_PK)
        {
            // Each Flurry_PK event replaces the previous ranking, and a payload of another type
            // makes Rank null.
            Rank = obj as Proto_SC_FlurryPkRank;
        }
    }
}
