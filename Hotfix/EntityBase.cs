/*
 * Base MonoBehaviour for map entities. It keeps a grid cell, a 2D world position and a
 * depth-adjusted 3D position in step with the transform, and notifies subscribers when they
 * change. Init builds the object system and the position event. The three position setters move
 * the entity and dispatch position, cell and cell-center events, and OnDown publishes a shared
 * click message through the UniRx broker. The valid counter is raised by Init and OnSpawned, and
 * it gates the teardown that OnDespawned and OnDestroy both run.
 */
using System;
using Hotfix.Core;
using UniRx;
using UnityEngine;


public abstract class EntityBase : ECSEntityMono, IDescriptor, IPool
{
    [Tooltip("鼠标点击时显示交互面板")]
    public bool showEntityInteractionPanel = true;

    public bool showHint = true;
    private static EntityClickMessage s_EntityClickMessage = new EntityClickMessage();

    [SerializeField] protected EntityUIBase m_worldUI;

    /// <summary>
    /// Raised by Init and by each OnSpawned, and reset to 0 by OnDespawned; clearOnDespawn tears
    /// down only when it is exactly 2.
    /// </summary>
    protected int valid;
    protected UnityEngine.Collider2D m_Trigger;
    protected UnityEngine.Transform m_SelfTrans;
    /// <summary>
    /// The location and center events are created lazily by their Add methods, so their dispatches
    /// use ?. and do nothing without listeners; the position event is created in Init.
    /// </summary>
    private MEvent<Vector2Int> onLocationChangeEvent;
    private MEvent<Vector2Int> onLocationCenterChangeEvent;
    private MEvent<Vector2> onPositionChangeEvent;

    public abstract string GetDescription();
    public abstract Color GetDescriptionColor();

    /// <summary>
    ///同一位置的Entity根据y轴添加深度值防止与人或者NPC重合
    /// </summary>
    private static float zOffset;

    public uint curOrderid;

    /// <summary>
    /// Shared by all entities: each call adds 0.00003 and, once the value passes 0.001, it jumps to
    /// -0.001. Starting from 0, about the 34th call reaches 0.00102 and returns -0.001, so
    /// successive placements get slightly different depths.
    /// </summary>
    private static float getZOffset()
    {
        zOffset += 0.00003f;
        if (zOffset > 0.001f)
        {
            zOffset = -0.001f;
        }
        return zOffset;
    }

    public GameObjectSystem gameObjectSys { get; private set; }
    public Vector2Int location { get; private set; }
    public Vector2 position2D { get; private set; }
    public Vector3 position { get; private set; }
    public EntityUIBase worldUI => m_worldUI;

    public UnityEngine.Collider2D trigger
    {
        get
        {
            // Found in children on first access and forced to act as a trigger; OnDestroy clears
            // the cache.
            if (m_Trigger == null)
            {
                m_Trigger = GetComponentInChildren<Collider2D>();
                m_Trigger.isTrigger = true;
            }
            return m_Trigger;
        }
    }

    public CHAR_PARTS_PRIO charPartsPrio => CHAR_PARTS_PRIO.TYPE_CHAR;

    /// <summary>
    /// Position in hundredths, rounded by adding 0.5 and truncating: 1.236 gives 124. For negative
    /// values the cast truncates toward zero, so -1.236 gives -123.
    /// </summary>
    public int x => (int)(position2D.x * 100 + 0.5f);

    public int y => (int)(position2D.y * 100 + 0.5f);

    public bool ignoreRaycast;

    public virtual void Init()
    {
        gameObjectSys = GameObjectSystem.Create(gameObject);
        AddSystem(gameObjectSys);
        m_SelfTrans = transform;
        // Starts at (-1,-1) so that the first InternalSetPostion landing on any other cell reports
        // a location change.
        location = new Vector2Int(-1, -1);
        onPositionChangeEvent = MEvent<Vector2>.Create();
        valid++;

        m_worldUI?.SetOwner(this);

    }

    public void SetPrio(int prio)
    {
        // Overwrites z with prio * 0.001, so prio 3 gives 0.003; any later position setter
        // replaces z with the map depth again.
        transform.position = new Vector3(transform.position.x, transform.position.y, prio * 0.001f);
    }

    public MEventHandle AddPositionListener(Action<Vector2> callBack)
    {
        return onPositionChangeEvent.Add(callBack);
    }

    public MEventHandle AddLocationListener(Action<Vector2Int> callBack)
    {
        if (onLocationChangeEvent == null)
        {
            onLocationChangeEvent = MEvent<Vector2Int>.Create();
        }
        return onLocationChangeEvent.Add(callBack);
    }

    public MEventHandle AddLocationCenterListerner(Action<Vector2Int> callBack)
    {
        if (onLocationCenterChangeEvent == null)
        {
            onLocationCenterChangeEvent = MEvent<Vector2Int>.Create();
        }
        return onLocationCenterChangeEvent.Add(callBack);
    }

    /// <summary>
    /// Order matters: the onPositionChange hook and the position event run before location is
    /// updated. The location event fires only when the cell changes, while the center event fires
    /// whenever updateLocationCenter is true, even on the same cell. Init must run first, because
    /// the position event is dispatched without a null check.
    /// </summary>
    public virtual void InternalSetPostion(Vector2 worldPos, bool updateLocationCenter = true)
    {
        position2D = worldPos;
        Vector2Int targetLoc = MapManager.WorldPosToLocation(worldPos, true);
        Vector3 pos = worldPos;
        pos = MapManager.GetPlayerPostionWithDepth(pos, getZOffset());

        position = pos;
        m_SelfTrans.position = position;
        onPositionChange();
        onPositionChangeEvent.Dispatch(worldPos);

        if (location != targetLoc)
        {
            location = targetLoc;
            onLocationChangeEvent?.Dispatch(location);
        }

        if (updateLocationCenter)
        {
            onLocationCenterChangeEvent?.Dispatch(location);
        }
    }

    /// <summary>
    /// Unlike SetLocation, this fires the location and center events even when the cell is
    /// unchanged; it does not call the onPositionChange hook.
    /// </summary>
    public void InternalSetLocation(Vector2Int targetLoc)
    {
        position2D = MapManager.LocationToWorldPos(targetLoc);
        Vector3 pos = position2D;
        pos = MapManager.GetPlayerPostionWithDepth(pos, getZOffset());
        position = pos;
        m_SelfTrans.position = position;
        onPositionChangeEvent?.Dispatch(position2D);
        location = targetLoc;
        onLocationChangeEvent?.Dispatch(location);
        onLocationCenterChangeEvent?.Dispatch(location);
    }

    /// <summary>
    /// Snaps to the cell's world position; the location and center events fire only when the cell
    /// differs, and onPositionChange is not called.
    /// </summary>
    public virtual void SetLocation(Vector2Int targetLoc)
    {
        position2D = MapManager.LocationToWorldPos(targetLoc);
        Vector3 pos = position2D;
        pos = MapManager.GetPlayerPostionWithDepth(pos, getZOffset());
        position = pos;
        m_SelfTrans.position = position;

        onPositionChangeEvent?.Dispatch(position2D);

        if (location != targetLoc)
        {
            location = targetLoc;
            onLocationChangeEvent?.Dispatch(location);
            onLocationCenterChangeEvent?.Dispatch(location);
        }
    }

    protected virtual void onPositionChange()
    {

    }

    public virtual void OnDown()
    {
        // Clicks made over UI are ignored unless ignoreRaycast is set.
        if (UIManager.IsClickUI() && !ignoreRaycast)
        {
            return;
        }
        if (showEntityInteractionPanel)
        {
            // 消息传播给外部
            s_EntityClickMessage.sender = this;
            // One static message is reused for every click, so a subscriber that keeps the
            // instance will see the sender and location of later clicks.
            s_EntityClickMessage.body = location;
            MessageBroker.Default.Publish(s_EntityClickMessage);
        }

    }

    public virtual void OnUp()
    {

    }

    public virtual void OnSpawned()
    {
        valid++;
        // Any nonzero config switch shows the name.
        m_worldUI?.SetNameEnabled(GameConfig.systemConfig.displayNameSwitch != 0);
    }

    public virtual void OnDespawned()
    {
        clearOnDespawn();
        valid = 0;
    }

    private void clearOnDespawn()
    {
        // Skips teardown unless valid is exactly 2, for example after one Init and one OnSpawned.
        if (valid != 2)
            return;
        curOrderid = 0;
        base.OnDestroy();
        gameObjectSys = null;
        location = Vector2Int.zero;
        position = Vector3.zero;
        m_SelfTrans = null;
        // Destroying and nulling the events drops every listener that was registered through the
        // Add methods.
        if (onLocationChangeEvent != null)
        {
            onLocationChangeEvent.Destroy();
            onLocationChangeEvent = null;
        }
        if (onLocationCenterChangeEvent != null)
        {
            onLocationCenterChangeEvent.Destroy();
            onLocationCenterChangeEvent = null;
        }
        if (onPositionChangeEvent != null)
        {
            onPositionChangeEvent.Destroy();
            onPositionChangeEvent = null;
        }

    }

    protected virtual void OnDestroy()
    {
        // Runs the pooled teardown, then also drops the trigger and world UI references.
        clearOnDespawn();
        m_Trigger = null;
        m_worldUI = null;
    }
}
