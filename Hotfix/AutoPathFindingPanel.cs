/*
 * Keeps a bottom-layer auto-pathfinding indicator visible only while the walk request it was
 * opened for is running, and never during a map load or a battle. Two ids drive it: curRequestId
 * is the request the walk system last began, and wantToOpenRequestId is the one the caller asked
 * to show. tryOpen unhides the panel only when the two match and are non-zero. Map loads and
 * entering battle hide the panel, and their end events retry tryOpen; the end of the wanted
 * request clears its id and hides the panel. All event subscriptions are made once, in the
 * constructor, through TrustEventHandle.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UI_EventIndication = cfg.Other.EventIndication;
using DG.Tweening;

public class AutoPathFindingPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/autopathfindingpanel.prefab";

    public ReferenceCollector collector;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var _objs = collector.ReferenceMap;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
    }

    /// <summary>
    /// Zero means no request; the ids are only compared for equality and never ordered.
    /// </summary>
    private int curRequestId    = 0;
    private int wantToOpenRequestId = 0;

    public AutoPathFindingPanel():base(EUILayer.Bottom)
    {
        // Walk events are hooked only if the walk system exists when the panel is built. Without
        // them curRequestId stays 0, so tryOpen can never return true.
        if (PlayerManager.Instance.walkSystem != null)
        {
            base.TrustEventHandle(PlayerManager.Instance.walkSystem.OnBeginRequest.Add(onRequestBegin));
            base.TrustEventHandle(PlayerManager.Instance.walkSystem.OnEndRequest.Add(onReqestEnd));
        }
        base.TrustEventHandle(EventCenter.Instance.BeginLoadMap.Add(onMapBeginLoad));
        base.TrustEventHandle(EventCenter.Instance.EndLoadMap.Add(onMapEndLoad));
        base.TrustEventHandle(EventCenter.Instance.EnterBattle.Add(onEnterBattle));
        base.TrustEventHandle(EventCenter.Instance.ExitBattle.Add(onExitBattle));
    }

    public void Open(int requestId)
    {
        wantToOpenRequestId = requestId;
        // While the prefab is still loading, Open is not called again; the new id is only
        // recorded, and OnShow checks it through tryOpen once loading has finished.
        if (eUIState == EUIState.Loading)
        {
            tryOpen();
            return;
        }

        Open();
    }

    /// <summary>
    /// Returns the requested id, not the running one; it is 0 after the wanted request has ended.
    /// </summary>
    public int GetCurRequestId()
    {
        return wantToOpenRequestId;
    }
    private bool tryOpen()
    {
        if(wantToOpenRequestId != 0 && curRequestId == wantToOpenRequestId)
        {
            SetHide(false);
            return true;
        }
        return false;
    }

    private void onRequestBegin(int requestId)
    {
        curRequestId = requestId;
        tryOpen();
    }
    private void onReqestEnd(int requestId, bool isReached)
    {
        // End events for other request ids are ignored, so the end of an older request cannot hide
        // the indicator for a newer one.
        if (wantToOpenRequestId == requestId)
        {
            wantToOpenRequestId = 0;
            SetHide(true);
        }
    }

    private void onMapBeginLoad(int mapId)
    {
        SetHide(true);
    }
    private void onMapEndLoad(int mapId)
    {
        tryOpen();
    }

    private void onEnterBattle()
    {
        SetHide(true);
    }
    private void onExitBattle()
    {
        tryOpen();
    }

    protected override void OnShow()
    {
        // Example: Open(7) while walk request 7 is running shows the panel; Open(7) while request
        // 5 is running keeps it hidden until onRequestBegin(7) arrives.
        if(!tryOpen())
        {
            SetHide(true);
        }
    }

    protected override void OnDestroy()
    {
    }
}
