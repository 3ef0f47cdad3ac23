/*
 * Draws a walking path as a trail of pooled marker objects. SetPathNatigate turns the path cells
 * into per-cell position and rotation data keyed by location id, and places markers only for cells
 * inside the camera rectangle. As the view scrolls, callers run BeginUpdateNavigate, then
 * UpdateNavigate for each visible cell, then EndUpdateNavigate. Begin swaps the shown and scratch
 * dictionaries, Update moves surviving markers back or creates new ones, and End recycles whatever
 * was not revisited. Markers are parked far away and queued for reuse instead of being destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// 地图寻路动画
/// </summary>
public class MapNavigates
{
    private static readonly Vector3 invalidPosition = new Vector3(-999999, -999999, -999999);
    
    /// <summary>
    /// 存储寻路路线中的节点方向
    /// </summary>
    private static readonly Dictionary<int, Quaternion> dicPathNodeQuaternion = new Dictionary<int, Quaternion>()
    {
        { 0, Quaternion.identity },
        { 100, Quaternion.identity },
        { 99, Quaternion.Euler(0f, 0f, 45f) },
        { -1, Quaternion.Euler(0f, 0f, 90f) },
        { -101, Quaternion.Euler(0f, 0f, 135f) },
        { -100, Quaternion.Euler(0f, 0f, 180f) },
        { -99, Quaternion.Euler(0f, 0f, 225f) },
        { 1, Quaternion.Euler(0f, 0f, 270f) },
        { 101, Quaternion.Euler(0f, 0f, 315f) }
    };
    
    private MapManager mapMgr;
    private GameObject pathNodeTemplate;
    private Transform pathNodeParent;
    
    /// <summary>
    /// Holds data for every path cell, including off-screen ones, so their markers can be created
    /// when the cells scroll into view.
    /// </summary>
    private Dictionary<int, NavigateData> dicNavigateDatas;
    private Queue<Transform> idleNavigateQueue;
    /// <summary>
    /// dicDisplay holds the markers shown now. During an update pass dicTmp holds the previous
    /// pass's markers, and EndUpdateNavigate empties it.
    /// </summary>
    private Dictionary<int, Transform> dicDisplay;
    private Dictionary<int, Transform> dicTmp;

    public bool IsHaveNavigate { get; private set; }

    public MapNavigates(MapManager mapMgr, GameObject pathNodeTemplate, Transform pathNodeParent)
    {
        this.mapMgr = mapMgr;
        this.pathNodeTemplate = pathNodeTemplate;
        this.pathNodeParent = pathNodeParent;
        
        dicNavigateDatas = new Dictionary<int, NavigateData>();
        idleNavigateQueue = new Queue<Transform>();
        dicDisplay = new Dictionary<int, Transform>();
        dicTmp = new Dictionary<int, Transform>();
    }

    public void SetPathNatigate(List<Vector2Int> pathNodes)
    {
        if (pathNodes != null)
        {
            // A new path replaces the old one completely, so all data and visible markers are
            // dropped first.
            dicNavigateDatas.Clear();
            clearAllNavigateDisplay();
            
            Vector2Int preDir;
            Vector2Int dir = Vector2Int.right;
            int countMinus1 = pathNodes.Count - 1;
            Vector2 worldPos;
            NavigateData navigateData;
            bool isInCameraRect;
            for (int i = 0; i <= countMinus1; i++)
            {
                // Every fourth node (i = 3, 7, 11, ...) is skipped, which splits the trail into
                // dashes of three markers.
                if ((i + 1) % 4 == 0)
                {
                    continue;
                }
                
                Vector2Int pathNode = pathNodes[i];
                // Each marker points toward the next node. The last node has no successor, so it
                // keeps the previous direction, or right when the path has a single node.
                if (i < countMinus1)
                {
                    preDir = pathNodes[i + 1] - pathNode;
                    dir = preDir;
                }
                
                navigateData = new NavigateData();
                // The step is encoded as x * 100 + y, so consecutive nodes must differ by at most
                // one on each axis or the lookup throws. For example, a step of (1, -1) gives 99
                // and a 45 degree rotation, and (0, 1) gives 1 and 270 degrees.
                navigateData.rotation = dicPathNodeQuaternion[dir.x * 100 + dir.y];
                worldPos = MapManager.LocationToWorldPos(pathNode.x, pathNode.y);
                navigateData.WorldPostion = new Vector3(worldPos.x, worldPos.y, 0 - 0.5f);

                // GetLocId takes the row (y) before the column (x).
                int locId = mapMgr.GetLocId(pathNode.y, pathNode.x);
                
                dicNavigateDatas[locId] = navigateData;
                
                // In battle only the data is stored, and the markers appear later through
                // UpdateNavigate.
                if (BattleDataHolder.IsInBattle)
                {
                    continue;
                }

                isInCameraRect = mapMgr.curCameraRect.Contains(navigateData.WorldPostion);
                if (!isInCameraRect)
                {
                    continue;
                }
                
                Transform navigate = getNavigate();
                navigate.localPosition = navigateData.WorldPostion;
                navigate.rotation = navigateData.rotation;
                dicDisplay.Add(locId, navigate);
            }

            // An empty list leaves no data, so the update methods do nothing until a non-empty
            // path is set. A null list clears everything.
            IsHaveNavigate = dicNavigateDatas.Count > 0;
            return;
        }
        
        ClearAllPathNavigate();
    }
    
    /// <summary>
    /// 开始更新
    /// </summary>
    public void BeginUpdateNavigate()
    {
        if (!IsHaveNavigate)
        {
            return;
        }

        // A pass that was never ended is finished first, so its leftovers are recycled rather than
        // swapped back into display.
        if (dicTmp.Count > 0)
        {
            EndUpdateNavigate();
        }

        var tmp = dicDisplay;
        dicDisplay = dicTmp;
        dicTmp = tmp;
    }
    
    /// <summary>
    /// 用于逐行逐列的更新
    /// </summary>
    public void UpdateNavigate(int locId, int col, int row)
    {
        if (!IsHaveNavigate)
        {
            return;
        }

        Transform navigate = null;
        // A marker already shown at this cell is moved back and kept, so EndUpdateNavigate does
        // not recycle it.
        if (dicTmp.TryGetValue(locId, out navigate))
        {
            dicDisplay.Add(locId, navigate);
            dicTmp.Remove(locId);
            return;
        }

        NavigateData navigateData;
        if (!dicNavigateDatas.TryGetValue(locId, out navigateData))
        {
            return;
        }
        
        navigate = getNavigate();
        navigate.localPosition = navigateData.WorldPostion;
        navigate.rotation = navigateData.rotation;
        dicDisplay.Add(locId, navigate);
    }

    /// <summary>
    /// 更新结束
    /// </summary>
    public void EndUpdateNavigate()
    {
        if (!IsHaveNavigate)
        {
            return;
        }
        
        // Anything still in dicTmp was not visited during this pass, so it is off screen and goes
        // back to the idle queue.
        foreach (var item in dicTmp)
        {
            recyleNavigate(item.Value);
        }
        
        dicTmp.Clear();
    }

    /// <summary>
    /// 清空所有寻路信息数据
    /// </summary>
    public void ClearAllPathNavigate()
    {
        if (!IsHaveNavigate)
        {
            return;
        }

        IsHaveNavigate = false;
        dicNavigateDatas.Clear();
        clearAllNavigateDisplay();
    }

    /// <summary>
    /// 清空显示的寻路记录块
    /// </summary>
    private void clearAllNavigateDisplay()
    {
        if (dicTmp.Count > 0)
        {
            EndUpdateNavigate();
        }
        
        foreach (var item in dicDisplay)
        {
            recyleNavigate(item.Value);
        }
        
        dicDisplay.Clear();
    }
    
    private Transform getNavigate()
    {
        if (idleNavigateQueue.Count > 0)
        {
            return idleNavigateQueue.Dequeue();
        }
        
        // The render effect is bound to the main camera only when a marker is cloned; reused
        // markers keep that setting.
        GameObject obj = Util.Clone(pathNodeTemplate, pathNodeParent);
        var rendEffet = obj.GetComponent<RenderOcclusionShowEffect>();
        rendEffet.SetRenderState(CameraManager.instance.MainCamera, CameraEvent.AfterForwardAlpha, 1);
        return obj.transform;
    }

    private void recyleNavigate(Transform navigate)
    {
        if (navigate == null)
        {
            return;
        }
        
        navigate.localPosition = invalidPosition;
        idleNavigateQueue.Enqueue(navigate);
    }
}
