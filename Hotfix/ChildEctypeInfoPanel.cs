/*
 * Shows the current tower floor held by BountyOfferedManager. The panel refreshes once when shown
 * and again on each TowerEctype event the manager raises, and it ignores other event types.
 */
using Hotfix.Core;
using TMPro;
using UnityEngine;

/// <summary>
/// The dungeon page of the mission sidebar in a monster tower (MissionSidebarPanel): the floor the
/// team stands on, as the server's "副本信息" reports it.
/// </summary>
public class ChildEctypeInfoPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/towerectypepanel/childectypeinfopanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Floor;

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
        m_Txt_Floor = objs[0] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Floor = null;
    }

    protected override void OnShow()
    {
        // The listener is added before the first Refresh, so an event arriving right after showing
        // is not missed.
        TrustEventHandle(Manager<BountyOfferedManager>.Instance.OnEvent.Add(OnEvent));
        Refresh();
    }

    protected override void OnDestroy()
    {
    }

    private void OnEvent(OtherFunctionType type, object obj)
    {
        if (type == OtherFunctionType.TowerEctype)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        // A floor of 5 reads "第5层".
        m_Txt_Floor.text = "第" + Manager<BountyOfferedManager>.Instance.TowerNowFloor + "层";
    }
}
