/*
 * Shows warp markers for visible cells that MapManager reports as warp points. It uses the same
 * pass protocol as the path markers: BeginUpdateWarp swaps the shown and scratch dictionaries,
 * UpdateWarp keeps or creates a marker for each visible cell, and EndUpdateWarp recycles the ones
 * not revisited. Markers come from a SpawnPool the first time and are afterwards parked and reused
 * from an idle queue. Destroy hands every marker back to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 地图传送门
/// </summary>
public class MapWarps
{
    private static readonly Vector3 invalidPosition = new Vector3(-999999, -999999, -999999);

    private SpawnPool warpPool;
    private Transform warpDisplayParent;
    private MapManager mapMgr;

    private Queue<Transform> idleWarpQueue;
    private Dictionary<int, Transform> dicDisplay;
    private Dictionary<int, Transform> dicTmp;

    public MapWarps(MapManager mapMgr, SpawnPool warpPool, Transform warpDisplayParent)
    {
        this.mapMgr = mapMgr;
        this.warpPool = warpPool;
        this.warpDisplayParent = warpDisplayParent;
        
        idleWarpQueue = new Queue<Transform>();
        dicDisplay = new Dictionary<int, Transform>();
        dicTmp = new Dictionary<int, Transform>();
    }

    /// <summary>
    /// 开始更新
    /// </summary>
    public void BeginUpdateWarp()
    {
        // An unfinished previous pass is ended first so its leftovers are recycled.
        if (dicTmp.Count > 0)
        {
            EndUpdateWarp();
        }

        var tmp = dicDisplay;
        dicDisplay = dicTmp;
        dicTmp = tmp;
    }

    /// <summary>
    /// 更新，逐行逐列更新
    /// </summary>
    public void UpdateWarp(int locId, int col, int row)
    {
        Transform warp = null;
        // A marker already shown at this cell survives the pass.
        if (dicTmp.TryGetValue(locId, out warp))
        {
            dicDisplay.Add(locId, warp);
            dicTmp.Remove(locId);
            return;
        }
        
        if (mapMgr.IsWarpPoint(col, row))
        {
            warp = getWarp();
            // The layer is set on every placement, reused markers included.
            warp.gameObject.layer = HotfixDef.BuildingLayer;
            Vector3 pos = MapManager.LocationToWorldPos(col, row);
            // x and y come from the cell. z is the depth that FloatLocationToWorldPosWithDepth
            // gives for the cell with second argument 0, minus 0.0015.
            pos.z = MapManager.FloatLocationToWorldPosWithDepth(new Vector2(col, row), 0).z - 0.0015f;
            warp.localPosition = pos;
            dicDisplay.Add(locId, warp);
        }
    }

    /// <summary>
    /// 更新结束
    /// </summary>
    public void EndUpdateWarp()
    {
        foreach (var item in dicTmp)
        {
            recyleWarp(item.Value);
        }
        
        dicTmp.Clear();
    }

    /// <summary>
    /// 清空传送点显示
    /// </summary>
    public void ClearAllWarp()
    {
        if (dicTmp.Count > 0)
        {
            EndUpdateWarp();
        }
        
        foreach (var item in dicDisplay)
        {
            recyleWarp(item.Value);
        }
        
        dicDisplay.Clear();
    }

    private Transform getWarp()
    {
        if (idleWarpQueue.Count > 0)
        {
            return idleWarpQueue.Dequeue();
        }
        
        // New markers spawn from the pool under warpDisplayParent. Recycled ones are not despawned
        // until Destroy.
        return warpPool.Spawn("Warp", warpDisplayParent);
    }

    private void recyleWarp(Transform mapWarp)
    {
        mapWarp.localPosition = invalidPosition;
        idleWarpQueue.Enqueue(mapWarp);
    }

    public void Destroy()
    {
        
        // Shown, leftover and idle markers are all despawned under the pool's own transform. The
        // collections are then nulled, so this object cannot be used afterwards.
        Transform warpPoolTrans = warpPool.transform;
        if (dicDisplay.Count > 0)
        {
            foreach (var item in dicDisplay)
            {
                warpPool.Despawn(item.Value,warpPoolTrans);
            }
        }
        dicDisplay = null;

        if (dicTmp.Count > 0)
        {
            foreach (var item in dicTmp)
            {
                warpPool.Despawn(item.Value , warpPoolTrans );
            }
        }
        dicTmp = null;

        if (idleWarpQueue.Count > 0)
        {
            while (idleWarpQueue.Count > 0)
            {
                warpPool.Despawn(idleWarpQueue.Dequeue(),warpPoolTrans);
            }
        }
        idleWarpQueue = null;

        warpPool = null;
        warpDisplayParent = null;
        mapMgr = null;
    }
}
