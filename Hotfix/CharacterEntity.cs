/*
 * Drives a map character on top of EntityBase: its look, its name label, its movement and its
 * combat and status flags. Init builds the display and walk systems from the serialized child
 * objects and subscribes to display events, and OnDespawned and OnDestroy undo this. Server
 * actions arrive through ChangeAction and SetData, which update the display, effect manager, UI
 * and status bits kept in m_Data. Movement goes through walkSys unless the character is following
 * another one, in which case a FollowSystem takes over and walk requests are ignored. A chain of
 * asynchronous reachability checks finds routes through configured waypoints when the target can't
 * be reached directly.
 */
using UnityEngine;
using cfg;
using cfg.Active;
using cfg.Item;
using System;
using Cfg.Map;
using System.Collections.Generic;
using cfg.Other;

public class CharacterEntity : EntityBase
{
    public bool isPlayer { get; set; }

    public CharacterDisplaySystem DisplaySys { get; private set; }
    public WalkSystem walkSys { get; private set; }

    private const float WALK_MOVESPEED = 4f;
    private const float SUPREME_CARD_MULTIPLE = 0.2f;
    private const float RUN_MOVESPEED = 6f;
    
    public int currentAction { get; private set; }
    private const int HOOK_RECT_X_MAX = 2;
    private const int HOOK_RECT_Y_MAX = 2;
    
    private int rect_max_x;
    private int rect_min_x;
    private int rect_max_y;
    private int rect_min_y;

    public bool useOptimize { get; set; }
    
    public bool isOpenOcclusionEffect { get; private set; }

    protected CharacterEffectManager m_CharacterEffectManager;
    protected CharacterData m_Data;
    public CharacterUI characterUI { get { return mCharacterUI; } }

    [SerializeField] private GameObject characterObj;
    [SerializeField] private GameObject selectRingObj;
    [SerializeField] private GameObject selectYellow;

    [SerializeField] private EffectEntity[] VariantEffects;
    /// <summary>
    /// Recomputes MoveSpeed every time it is set: run speed 6 or walk speed 4, scaled by the ride
    /// skin factor, then by 1 + Speed/100 while the month card has time left. For example, running
    /// with a ride factor of 1.5 and no card gives 9.
    /// </summary>
    public bool Running
    {
        get{return running;}
        set
        {
            running = value;
            float moveBase = running ? RUN_MOVESPEED : WALK_MOVESPEED;
            moveBase = (PlayerDataHolder.playerData.RideSkinGoRun * moveBase);
            if (PlayerDataHolder.playerData.MonthCardTime - TimeManager.GetServerTime() >0)
            {
                TbAdvVipCardConfig tbAdvVipCardConfig = Manager<ConfigManager>.Instance.GetTbAdvVipCardConfig();
                moveBase *= (1 + tbAdvVipCardConfig.Speed / 100);
            }
            MoveSpeed = moveBase;
        }
    }
    /// <summary>
    /// The transfer effect is a clone of an asynchronously loaded prefab; the handle is nonzero
    /// only while that load is pending, and the template is kept so OnDestroy can dispose it.
    /// </summary>
    private GameObject m_PlayerTransferEffect;
    private bool m_PlayerTransStatus;

    private int m_PlayerTransferHandle;

    private GameObject transferTemplate;

    /// <summary>
    /// While isFollowModel is true, mFollowSystem and followTarget are set and walkSys is frozen;
    /// StartFollow and StopFollow keep these three in step.
    /// </summary>
    private FollowSystem mFollowSystem;
    private bool isFollowModel;
    private CharacterEntity followTarget;

    private CharacterUI mCharacterUI;
    private bool running;
    /// <summary>
    /// Shared state of the waypoint search: the start, target and callback recorded by
    /// GeneralPointMoveTo, read by every later callback in the chain. A new call overwrites them.
    /// </summary>
    private MapManager.MapPoint m_currPos;
    private MapPoint m_targetMapPoint;
    private Action<bool, EWalkError> m_reachCallBack;
    /// <summary>
    /// Index into currConfig, the waypoint list of the target's map; currFloorCount does the same
    /// for currFloorConfig, the list of the current floor.
    /// </summary>
    private int currCount = 0;
    private List<GeneralPointPathConfig> currConfig = null;
    /// <summary>
    /// The target-side waypoint entry whose check passed; its PathID is the fallback route and its
    /// Id is the key into PriorityPathID.
    /// </summary>
    private GeneralPointPathConfig m_pointPathConfig = null;
    private int currFloorCount = 0;
    private List<GeneralPointPathConfig> currFloorConfig = null;
    public Direction direction
    {
        // Falls back to LeftUp when there is no display system, as after a despawn clears it.
        get { return DisplaySys != null ? DisplaySys.curAnimDirection : Direction.LeftUp; }
        set { DisplaySys?.ChangeDirection(value);}
    }
    
    private bool isInit = false;


    /// <summary>
    /// Setting data refreshes the name, name colour and antiwar flag. It rebuilds the displayed
    /// character only when the resolved animation ID differs from the one playing. A perfect pet
    /// swaps in its skin ID, and invalid data is stored without touching the UI.
    /// </summary>
    public virtual CharacterData data 
    {
        get { return m_Data;}
        protected set 
        {
            m_Data = value;
            if (value.IsValid())
            {
                mCharacterUI.SetName(m_Data.name);
                SetNameColor(m_Data.activeCamp);
                mCharacterUI.SetFamilyBattleAntiwar(m_Data.canFight);

                uint curAnimDataID = DisplaySys.GetCurAnimId();
                uint animDataID = m_Data.PerfectPet == 1 ? (uint)Manager<PetManager>.Instance.GetPerfectPetSkin((int)m_Data.animationDataID) : m_Data.animationDataID;
                if (curAnimDataID != animDataID)
                {
                    string mat;
                    bool hasConfig = EntityFactory.GetAniMatConfig(m_Data, out mat);
                    DisplaySys.SetCharacter(animDataID, m_Data.weaponsAnimid, m_Data.baseAnimid, mat);
                    //非人形动作没有描边效果
                    if (animDataID != m_Data.animationDataID)
                    {
                        DisplaySys.SetOutline(false);
                    }
                    else
                    {
                        DisplaySys.SetOutline(hasConfig);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Not guarded by isOpenOcclusionEffect, so calling it twice repeats the display and UI calls;
    /// CloseOcclusionShowEffect does nothing unless the flag is set.
    /// </summary>
    public void OpenOcclusionShowEffect()
    {
        DisplaySys.OpenOcclusionShowEffect(UnityEngine.Rendering.CameraEvent.BeforeImageEffects);
        mCharacterUI?.OpenOcclusionShowEffect(UnityEngine.Rendering.CameraEvent.BeforeImageEffects);
        isOpenOcclusionEffect = true;
    }
    
    public void CloseOcclusionShowEffect()
    {
        if (isOpenOcclusionEffect == false) return;
        
        isOpenOcclusionEffect = false;
        DisplaySys.CloseOcclusionShowEffect();
        mCharacterUI?.CloseOcclusionShowEffect();
    }

    /// <summary>
    /// Found lazily among the children and cached; OnDestroy clears the cache.
    /// </summary>
    public CharacterEffectManager characterEffectManager
    {
        get
        {
            if (m_CharacterEffectManager == null)
                m_CharacterEffectManager = GetComponentInChildren<CharacterEffectManager>();
            return m_CharacterEffectManager;
        }
    }

    /// <summary>
    /// Runs once per spawn: a second call only logs an error. OnDespawned resets isInit so a pooled
    /// object can be set up again.
    /// </summary>
    public override void Init()
    {
        if (isInit)
        {
            Debug.LogError($"{name}({gameObject.GetInstanceID()}) 被初化多次");
            return;
        }
        
        base.Init();
        mCharacterUI = worldUI as CharacterUI;
        DisplaySys = CharacterDisplaySystem.Create(characterObj);
        AddSystem(DisplaySys);
        // The walk system must exist before any MoveTo, SetLocation or follow call, since those
        // use walkSys without null checks.
        walkSys = this.AddSystem<WalkSystem>();
        DisplaySys.OnStarted += Animator_OnStarted;
        DisplaySys.OnCharacterChange += onDisplayChange;
        DisplaySys.OnRideChange += onDisplayChange;
        isInit = true;
    }

    void OnEnable()
    {
        if (isPlayer)
        {
            // A display switch above 0 shows the name, and one above 1 also shows the title, so 1
            // means name only.
            mCharacterUI.SetNameEnabled(GameConfig.systemConfig.displayNameSwitch > 0);
            mCharacterUI.SetTitleVisable(GameConfig.systemConfig.displayNameSwitch > 1);
        }
    }
    void OnDisable()
    {
        if (isPlayer)
        {
            mCharacterUI.SetNameEnabled(false);
            mCharacterUI.SetTitleVisable(false);       
        }
        // Each VariantEffects slot is stopped if active and then hidden, so a reused object starts
        // with no variant visuals.
        for (int i = 0; i < VariantEffects.Length; i++)
        {
            if (VariantEffects[i].gameObject.activeSelf)
            {
                VariantEffects[i].Stop();
            }
            VariantEffects[i].gameObject.SetActive(false);
        }
    }

    protected override void OnDestroy()
    {
        // A nonzero handle means the transfer effect prefab is still loading; removing it keeps
        // the callback from touching a destroyed object.
        if (m_PlayerTransferHandle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(m_PlayerTransferHandle);
            m_PlayerTransferHandle = 0;
        }

        if (transferTemplate != null)
        {
            ResourceManager.Instance.DisposeAsset(transferTemplate);
            transferTemplate = null;
        }

        // clearOnDespawn only acts when the entity is already in the Despawned state, so here it
        // may do nothing.
        clearOnDespawn();
        
        m_CharacterEffectManager = null;
        m_PlayerTransferEffect = null;
        isInit = false;

        for (int i = 0; i < VariantEffects.Length; i++)
        {
            if (VariantEffects[i].gameObject.activeSelf)
            {
                VariantEffects[i].Stop();
            }
            VariantEffects[i].gameObject.SetActive(false);
        }
        VariantEffects = null;
        m_reachCallBack = null;
        if (currConfig != null)
        {
            currConfig.Clear();
            currConfig = null;
        }
        m_pointPathConfig = null;
        if (currFloorConfig != null)
        {
            currFloorConfig.Clear();
            currFloorConfig = null;
        }
        base.OnDestroy();
    }



    /// <summary>
    /// Returns 0 without calling walkSys while following; otherwise returns the walk ID from
    /// walkSys.
    /// </summary>
    public int MoveTo(Vector2Int targetLoc, Action<bool,EWalkError> reachCallBack = null)
    {
        if (isFollowModel) return 0;
        return walkSys.MoveTo(targetLoc, reachCallBack);
    }

    public int MoveTo(MapPoint targetMapPoint, Action<bool, EWalkError> reachCallBack = null)
    {
        if (isFollowModel) return 0;
        return walkSys.MoveTo(targetMapPoint, reachCallBack);
    }

    /// <summary>
    /// Asks the map manager whether the target can be reached from the current tile. The answer
    /// arrives in CanReachCallback, which either walks there or starts the waypoint search.
    /// </summary>
    public void GeneralPointMoveTo(MapPoint targetMapPoint, Action<bool, EWalkError> reachCallBack = null)
    {
        if (isFollowModel) return;
        m_currPos = new MapManager.MapPoint
        {
            mapIndex = MapManager.singleton.currentFloor,
            x = (ushort)location.x,
            y = (ushort)location.y
        };
        m_targetMapPoint = targetMapPoint;
        m_reachCallBack = reachCallBack;
        MapManager.singleton.CanReachTo(m_currPos, targetMapPoint, null, CanReachCallback);
    }

    /// <summary>
    /// On success walks directly and shows the auto-path panels for the returned walk ID. On
    /// failure it tests the waypoints listed for the target's map one at a time, starting at index
    /// 0. If that map has no list, nothing more happens.
    /// </summary>
    private void CanReachCallback(bool succ, object obj)
    {
        if (succ)
        {
            var walkId = walkSys.MoveTo(m_targetMapPoint, m_reachCallBack);
            Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(walkId);
            Manager<PlayerManager>.Instance.ShowMapNavgate(walkId);
        }
        else
        {
            if (MapManager.singleton.GeneralPointData.TryGetValue(m_targetMapPoint.mapIndex, out var value))
            {
                currCount = 0;
                this.currConfig = value;
                var nextPoint = new MapManager.MapPoint
                {
                    mapIndex = (ushort)currConfig[currCount].GeneralPoint.Id,
                    x = (ushort)currConfig[currCount].GeneralPoint.X,
                    y = (ushort)currConfig[currCount].GeneralPoint.Y
                };
                // The waypoint config is passed as the state object so CanReachTargetCallback gets back
                // the entry that succeeded.
                MapManager.singleton.CanReachTo(nextPoint, m_targetMapPoint, currConfig[currCount],CanReachTargetCallback);
            }
        }
    }
    /// <summary>
    /// A passing check means waypoint currConfig[currCount] reaches the target. When the target is
    /// on the current floor and that floor has waypoints, it then looks for a floor waypoint that
    /// reaches the start. Otherwise it starts the waypoint mission with the found PathID. A failing
    /// check moves to the next entry. Once all entries have failed the chain ends with no walk and
    /// no mission.
    /// </summary>
    private void CanReachTargetCallback(bool succ, object obj)
    {
        if (succ)
        {
            m_pointPathConfig = obj as GeneralPointPathConfig;
            var generalPointData = MapManager.singleton.GeneralPointData;
            // Same-floor targets need a second search because the route must also begin from a
            // waypoint the character can reach.
            if (m_targetMapPoint.mapIndex == MapManager.singleton.currentFloor && generalPointData.TryGetValue(MapManager.singleton.currentFloor,out var value))
            {
                this.currFloorConfig = value;
                currFloorCount = 0;
                var nextPoint = new MapManager.MapPoint
                {
                    mapIndex = (ushort)currFloorConfig[currFloorCount].GeneralPoint.Id,
                    x = (ushort)currFloorConfig[currFloorCount].GeneralPoint.X,
                    y = (ushort)currFloorConfig[currFloorCount].GeneralPoint.Y
                };
                MapManager.singleton.CanReachTo(nextPoint, m_currPos, currFloorConfig[currFloorCount], CanReachStartCallback);
            }
            else
            {
                Manager<TaskManager>.Instance.StartWayThMissionStepByID(data.id, m_pointPathConfig.PathID,m_targetMapPoint);
            }
        }
        else
        {
            currCount++;
            if (currConfig.Count > currCount)
            {
                var nextPoint = new MapManager.MapPoint
                {
                    mapIndex = (ushort)currConfig[currCount].GeneralPoint.Id,
                    x = (ushort)currConfig[currCount].GeneralPoint.X,
                    y = (ushort)currConfig[currCount].GeneralPoint.Y
                };
                MapManager.singleton.CanReachTo(nextPoint, m_targetMapPoint, currConfig[currCount],CanReachTargetCallback);
            }
        }
    }
    /// <summary>
    /// When a floor waypoint reaches the start, its PriorityPathID table is looked up by the
    /// target-side waypoint's Id. A match gives the path to use, and a miss falls back to the
    /// target-side PathID. Failed checks advance through the floor list, and if none pass the
    /// fallback path is used too.
    /// </summary>
    private void CanReachStartCallback(bool succ, object obj)
    {
        if (succ)
        {
            var pathConfig = obj as GeneralPointPathConfig;
            var value = pathConfig.PriorityPathID;

            if (value.TryGetValue(m_pointPathConfig.Id,out var flg))
            {
                Manager<TaskManager>.Instance.StartWayThMissionStepByID(data.id,flg,m_targetMapPoint);
            }
            else
            {
                Manager<TaskManager>.Instance.StartWayThMissionStepByID(data.id, m_pointPathConfig.PathID,m_targetMapPoint);
            }
        }
        else
        {
            currFloorCount++;
            if (currFloorConfig.Count > currFloorCount)
            {
                var nextPoint = new MapManager.MapPoint
                {
                    mapIndex = (ushort)currFloorConfig[currFloorCount].GeneralPoint.Id,
                    x = (ushort)currFloorConfig[currFloorCount].GeneralPoint.X,
                    y = (ushort)currFloorConfig[currFloorCount].GeneralPoint.Y
                };
                MapManager.singleton.CanReachTo(nextPoint, m_currPos, currFloorConfig[currFloorCount],CanReachStartCallback);
            }
            else
            {
                Manager<TaskManager>.Instance.StartWayThMissionStepByID(data.id, m_pointPathConfig.PathID,m_targetMapPoint);
            }
        }
    }
    /// <summary>
    /// Starts at walk speed; clearOnDespawn resets it there, and the Running setter overwrites it.
    /// </summary>
    public float MoveSpeed {get;set;} = WALK_MOVESPEED;

    /// <summary>
    /// Cancelling with CustomCancel also ends the idle-walk loop, because MoveToCallback only
    /// continues on success or on the two errors it checks.
    /// </summary>
    public void StopHookMove()
    {
        walkSys.StopMove(false, EWalkError.CustomCancel);
        Manager<NotifyManager>.Instance.Tip("已停止挂机");
    }
    
    /// <summary>
    /// Builds a box of ±2 tiles around the current location, clamped to 0 and to the map width and
    /// height. At (1,10) on a 50-wide map, x runs 0..3 and y runs 8..12. Call this before
    /// SetHookMove, because HookMove reads these bounds.
    /// </summary>
    public void SetHookRect()
    {
        var mapSetting = MapManager.singleton.currentMapData;
        var max_x = mapSetting.width;
        var max_y = mapSetting.height;
        rect_max_x = (location.x + HOOK_RECT_X_MAX) > max_x ? max_x : location.x + HOOK_RECT_X_MAX;
        rect_min_x = (location.x - HOOK_RECT_X_MAX) < 0 ? 0 : location.x - HOOK_RECT_X_MAX;
        rect_max_y = (location.y + HOOK_RECT_Y_MAX) > max_y ? max_y : location.y + HOOK_RECT_Y_MAX;
        rect_min_y = (location.y - HOOK_RECT_Y_MAX) < 0 ? 0 : location.y - HOOK_RECT_Y_MAX;
    }
    
    public void SetHookMove()
    {
        // While the month card has time left, this returns early and no idle walk starts.
        if (PlayerDataHolder.playerData.MonthCardTime - TimeManager.GetServerTime() > 0) return;
        
        if (Manager<RoleManager>.Instance.OnHookStatus)
        {
            HookMove();
            Manager<NotifyManager>.Instance.Tip("开始挂机");
        }
    }
    
    /// <summary>
    /// Picks a random tile in the hook box and walks there. Unity's integer Random.Range excludes
    /// the upper bound, so with x bounds 0..3 the x picked is 0, 1 or 2. The loop stops once
    /// OnHookStatus turns false.
    /// </summary>
    private void HookMove()
    {
        if (!Manager<RoleManager>.Instance.OnHookStatus) return;
        
        Vector2Int targetLoc = new Vector2Int();
        targetLoc.x = UnityEngine.Random.Range(rect_min_x, rect_max_x);
        targetLoc.y = UnityEngine.Random.Range(rect_min_y, rect_max_y);
        MoveTo(targetLoc, MoveToCallback);
    }
    
    /// <summary>
    /// Success, already at target and unreachable target all pick a new tile, so one bad tile never
    /// stops the loop. Any other error ends it. In follow mode MoveTo returns 0 without walking,
    /// and no further step follows.
    /// </summary>
    private void MoveToCallback(bool succ, EWalkError type)
    {
        if (succ)
        {
            HookMove();
            return;
        }
        if(type == EWalkError.HaveAtTarget || type == EWalkError.TargetCannotReach)
        {
            // 如果发生问题,无法寻路
            HookMove();
        }
    }

    /// <summary>
    /// Called on the leader: a member is attached to the leader's own follow system if the leader
    /// is itself following, else to its walk system, so followers can chain.
    /// </summary>
    void setMember(FollowSystem memberFollower)
    {
        if (isFollowModel)
        {
            mFollowSystem?.SetMember(memberFollower);
        }
        else
            walkSys?.SetMember(memberFollower);
    }

    /// <summary>
    /// Freezes walking first so the new FollowSystem alone moves this entity, then registers it
    /// with the target. Calling it while already following does nothing.
    /// </summary>
    public void StartFollow(CharacterEntity target)
    {
        if (isFollowModel) return;
        isFollowModel = true;
        walkSys.FreezeMove(true);
        followTarget = target;
        mFollowSystem = this.AddSystem<FollowSystem>();
        target.setMember(mFollowSystem);
    }

    /// <summary>
    /// Undoes StartFollow in reverse: detaches from the leader, then unfreezes walking and destroys
    /// the follow system.
    /// </summary>
    public void StopFollow()
    {
        if (!isFollowModel) return ;
        isFollowModel = false;
        followTarget.setMember(null);
        followTarget = null;
        walkSys.UnFreezeMove();
        mFollowSystem.Destroy();
        mFollowSystem = null;
    }

    /// <summary>
    /// No-op when already on the tile. While following, the follow system corrects the position
    /// instead; otherwise any walk is cancelled before the base class moves the entity.
    /// </summary>
    public override void SetLocation(Vector2Int targetLoc)
    {
        if (location == targetLoc) return;
        
        if (isFollowModel)
        {
            mFollowSystem.CorrectLocation(targetLoc);
            return;
        }
        walkSys.StopMove(true, EWalkError.CustomCancel);
        base.SetLocation(targetLoc);
    }

    /// <summary>
    /// 瞬移到目标地
    /// </summary>
    public void CorrectLocation(Vector2Int targetLocation)
    {
        // Unlike SetLocation, this hands the new tile to the walk system's CorrectLocation instead
        // of cancelling the walk and calling the base class.
        if (location == targetLocation) return;
        
        if (isFollowModel)
        {
            mFollowSystem.CorrectLocation(targetLocation);
            return;
        }
        walkSys.CorrectLocation(targetLocation);
    }

    public void LookAtLocation(Vector2Int targetLoc)
    {
        if (enabled == false) return;
        
        // Compares against the player's stored location, not this entity's, and skips turning when
        // the target is that tile.
        if (PlayerDataHolder.location == targetLoc) return;
        
        Vector2Int locaDir = targetLoc - location;
        
        LookAtDirection(locaDir);
    }

    /// <summary>
    /// Turns toward a tile offset and reports the new facing to the server with the current tile.
    /// It sends nothing when disabled, while trading, or when the facing would not change.
    /// </summary>
    public void LookAtDirection(Vector2Int locaDir)
    {
        if (enabled == false) return;
        
        if (PlayerDataHolder.tradeStatus > 0) return;
        
        Direction newDir = DirectionExtension.DiamondVector2IntToDirection(locaDir);
        if (newDir == direction) return;

        direction = newDir;
        
        // The server expects the facing as a single character produced by DirectionToChar.
        string turn = (DirectionExtension.DirectionToChar(direction, 1)).ToString();
        
        Manager<RoleManager>.Instance.SendWalk(location.x, location.y, turn);
    }

    /// <summary>
    /// Carries the current status bits into the new data before assigning it, so flags such as
    /// party, leader or battle survive a refresh. Players show title, badge and level; pets and
    /// player NPCs clear them; other types leave them as they are.
    /// </summary>
    public virtual void SetData(CharacterData newData)
    {
        newData.status = data.status;
        data = newData;
        
        if (data.charEntityType == CharacterEntityType.Player)
        {
            mCharacterUI?.ShowTitle(data.titleName, data.titleBack);
            mCharacterUI?.ShowBadge(data.Badge);
            mCharacterUI?.SetLevel(data.level);
        }
        else if (data.charEntityType == CharacterEntityType.Pet || data.charEntityType == CharacterEntityType.PlayerNpc)
        {
            mCharacterUI?.ShowTitle(string.Empty,0);
            mCharacterUI?.ShowBadge(0);
            mCharacterUI?.SetLevel(0);
        }
        characterEffectManager.RefreshPosition();
    }

    /// <summary>
    /// The status helpers below set flags with bitwise OR and clear them with AND NOT, leaving
    /// other bits untouched.
    /// </summary>
    public void SetParty()
    {
        m_Data.status = m_Data.status | CharacterStatus.CHR_STATUS_PARTY;
    }

    public void SetLeader()
    {
        m_Data.status = m_Data.status | CharacterStatus.CHR_STATUS_LEADER;
    }

    public void ClearPlayerTempLeave()
    {
        m_Data.status = m_Data.status & ~CharacterStatus.CHAR_STATUS_TEMP_LEAVE;
    }

    public void SetTempLeave()
    {
        m_Data.status = m_Data.status | CharacterStatus.CHAR_STATUS_TEMP_LEAVE;
    }

    public void ClearParty()
    {
        m_Data.status = m_Data.status & ~CharacterStatus.CHR_STATUS_PARTY;
    }

    public void ClearLeader()
    {
        m_Data.status = m_Data.status & ~CharacterStatus.CHR_STATUS_LEADER;
    }
    
    public bool IsLeader()
    {
        return m_Data.IsLeader();
    }

    public bool IsParty()
    {
        return m_Data.IsParty();
    }

    public bool IsNPC()
    {
        return m_Data.IsNPC();
    }

    private void SetStatus(CharacterStatus st)
    {
        m_Data.status = m_Data.status | st;
    }

    private void ClearStatus(CharacterStatus st)
    {
        m_Data.status &= ~st;
    }
    
    public void Rotate(bool isClockwise = true)
    {
        direction = DirectionExtension.Rotate(direction, isClockwise);
    }

    /// <summary>
    /// A positive value is a camp: blue if it matches the player's family battle camp, red
    /// otherwise. Zero or less colours by relation: own character, a member of the team in
    /// MulitObjindex, or anyone else.
    /// </summary>
    public void SetNameColor(int effect)
    {
        if (effect > 0)
        {
            if (PlayerDataHolder.playerData.familyBattleCaseName == effect)
                mCharacterUI.SetNameColor(new Color32(0, 0, 255, 255));
            //default for Red
            else
                mCharacterUI.SetNameColor(new Color32(255, 0, 0, 255));
        }
        else
        {
            if(m_Data.objindex == PlayerDataHolder.playerData.objindex)
            {
                mCharacterUI.SetNameColor(new Color(50f/255f,1f,2f/255f));
            }
            else if (Manager<TeamManager>.Instance.MulitObjindex.ContainsKey(m_Data.objindex))
            {
                mCharacterUI.SetNameColor(new Color(0f,1f,220f/255f));
            }
            else
                mCharacterUI.SetNameColor(new Color(211f/255f,1f,159f/255f));
        }
    }

    /// <summary>
    /// Records the action and maps it to an animation, effect, status or UI change; actions not
    /// listed only update currentAction. Vendors ignore actions entirely, so currentAction is not
    /// updated for them.
    /// </summary>
    public void ChangeAction(int action, Direction dir, int effect, int effectArg0 = -1, int effectArg1 = -1)
    {
        if (data.IsVender()) return;
        
        currentAction = action;
        switch (action)
        {
            case visible_action.ACTION_NONE: //Çå³ý¶¯×÷
                DisplaySys.PlayIdle();
                break;

            case visible_action.ACTION_STAND: //ÕýÔÚÕ¾Á¢
                // Going through Running also resets MoveSpeed to walk speed.
                Running = false;
                DisplaySys.Play(ActionType.Stand);
                break;
            
            case visible_action.ACTION_BACK_STAND: //Õýºó·½Õ¾Á¢
                direction = dir;
                DisplaySys.Play(ActionType.Stand, true);
                break;
            
            case visible_action.ACTION_WALK_STAND: //ÕýÔÚÐÐ×ßÕ¾Á¢
                direction = dir;
                DisplaySys.Play(ActionType.RunStand, true);
                break;
            
            case visible_action.ACTION_DYING: //ËÀÍöÔÚµØÉÏ
                direction = dir;
                break;
            
            case visible_action.ACTION_WALK: //ÕýÔÚÐÐ×ß
                DisplaySys.Play(ActionType.Walk, true);
                break;
            
            case 3:
                DisplaySys.Play(ActionType.Run, true);
                break;
            
            case visible_action.ACTION_RUN:
                Running = true;
                DisplaySys.Play(ActionType.Run);
                break;
            
            case visible_action.ACTION_PHYSICAL: //ÆÕÍ¨¹¥»÷¶¯×÷£¨ÎäÆ÷¶¯×÷£©
                DisplaySys.Play(ActionType.AtkWuQi, true);
                break;
            
            case visible_action.ACTION_MAGIC: //Ä§·¨¹¥»÷¶¯×÷
                DisplaySys.Play(ActionType.AtkMagic, true);
                break;
            
            case visible_action.ACTION_MONSTERATTACK: //¹ÖÎï¹¥»÷¶¯×÷
                DisplaySys.Play(ActionType.AtkMonster, true);
                break;
            
            case visible_action.ACTION_ATTACKSTAND: //¹¥»÷Õ¾Á¢£¨½»Õ½Ê±£©
                DisplaySys.Play(ActionType.StandBattle, true);
                break;
            
            case visible_action.ACTION_MDEFENCE: //Ö÷¶¯·ÀÓù
                DisplaySys.Play(ActionType.GuardBeat, true);
                break;
            
            case visible_action.ACTION_DEFENSE: //±»¶¯·ÀÓù
                DisplaySys.Play(ActionType.GuardBeated, true);
                break;
            
            case visible_action.ACTION_MINJURED: //Ö÷¶¯ÊÜÉË
                DisplaySys.Play(ActionType.HurtBeat, true);
                break;
            
            case visible_action.ACTION_INJURED: //±»¶¯ÊÜÉË
                DisplaySys.Play(ActionType.HurtBeated, true);
                break;
            
            case visible_action.ACTION_MAGICSHIELD: //Ä§·¨»¤¶Ü
                DisplaySys.Play(ActionType.MofaDefence, true);
                break;
            
            case visible_action.ACTION_PARRY: //ÊÐÀ×¸ñµ²
                DisplaySys.Play(ActionType.ShieldOpen, true);
                break;
            
            case visible_action.ACTION_RARMPARRY: //¶ÜµÄÉí±ßµÄ¸Ü×ÓÒ¡Ò¡
                DisplaySys.Play(ActionType.ShieldShake, true);
                break;
            
            case visible_action.ACTION_SACRIFICE: //»ÆÔÚ·ÅÐÄ£¬ÓëÈËÌÖÂÛ
                DisplaySys.Play(ActionType.Sacrifice, true);
                break;
            
            case visible_action.ACTION_END: //¹¥»÷¶¯×÷½áÊø
                DisplaySys.Play(ActionType.AtkEnd, true);
                break;
            
            case visible_action.ACTION_MMIRRORED: //¾µÏó·´Éä£¨·´µôÎä¹¥£©
                DisplaySys.Play(ActionType.MirrorBeat, true);
                break;
            
            case visible_action.ACTION_MIRRORED: //»÷ÖÐ¾µÏó±»·´
                DisplaySys.Play(ActionType.MirrorBeated, true);
                break;
            
            case visible_action.ACTION_JUMP: //ÌøÔ¾Ö¸¶¨Ê¹Ó¦Óõ±Ç°¶¯×÷
                DisplaySys.Play(ActionType.Jump, true);
                break;
            
            case visible_action.ACTION_BATTLE: //Õ½¶·×´Ì¬¶¯×÷±ê¼Ç
                // The effect manager always gets the value; a value of 0 or more sets the battle
                // flag, plays the stance and turns, while a negative one clears the flag.
                characterEffectManager?.DoEffect(CharacterEffectType.Battle, effect,effectArg0,effectArg1);
                if (effect >= 0)
                {
                    SetStatus(CharacterStatus.CHR_STATUS_BATTLE);
                    DisplaySys.Play(ActionType.RunStand, true);
                    direction = dir;
                }
                else
                    ClearStatus(CharacterStatus.CHR_STATUS_BATTLE);
                break;
            
            case visible_action.ACTION_LEADER:
                characterEffectManager?.DoEffect(CharacterEffectType.Leader, effect);
                direction = dir;
                break;
            
            // Same rule as battle: 0 or more sets the watch flag and turns, negative clears it.
            case visible_action.ACTION_WATCH: //ÔÚ¹Û¿´±àºÅ¶¯×÷±ê¼Ç
                characterEffectManager?.DoEffect(CharacterEffectType.Watch, effect);
                if (effect >= 0)
                {
                    SetStatus(CharacterStatus.CHR_STATUS_WATCH);
                    direction = dir;
                }
                else
                    ClearStatus(CharacterStatus.CHR_STATUS_WATCH);
                break;

            // Also sets or clears the battle flag by the sign of effect, but plays no animation.
            case visible_action.ACTION_DUAL:
            {
                characterEffectManager?.DoEffect(CharacterEffectType.Dual, effect);
                if (effect >= 0)
                {
                    SetStatus(CharacterStatus.CHR_STATUS_BATTLE);
                }
                else
                    ClearStatus(CharacterStatus.CHR_STATUS_BATTLE);
                break;
            }

            case visible_action.ACTION_Injury:
                characterEffectManager?.DoEffect(CharacterEffectType.Injury, effect);
                break;

            // Here effect is an animation ID, shown with no weapon or base animation and no
            // material override.
            case visible_action.ACTION_RIDE:
                DisplaySys.SetCharacter((uint)effect, 0u, 0u, string.Empty);
                break;
            
            case visible_action.ACTION_EFFECT:
                characterEffectManager?.DoEffect(CharacterEffectType.GuardEffect, effect);
                break;

            case visible_action.ACTION_FAMILYBATTLE:
                mCharacterUI.SetFamilyBattleAntiwar(effect);
                break;
            
            case visible_action.ACTION_BADGE:
                m_Data.Badge = effect;
                mCharacterUI?.ShowBadge(data.Badge);
                break;
            
            case visible_action.ACTION_CAMP:
                SetNameColor(effect);
                break;
            
            // Here effect is a ride ID, which PlayerManager maps to a ride skin before display.
            case visible_action.ACTION_RIDE_RUNSPEED: 
                int rideId = Manager<PlayerManager>.Instance.GetRideSkinByRideId(effect);
                DisplaySys.SetRide((uint)rideId);
                break;
        }
    }

    /// <summary>
    /// Slots 0, 1 and 2 of VariantEffects hold the back, upper and lower effect, so the array needs
    /// at least three entries. An ID under 100000 stops and hides its slot; otherwise the slot is
    /// shown, reset and set to loop the given animation without despawning.
    /// </summary>
    public void Variant(uint backId, uint upId, uint downId)
    {
        if (backId < 100000)
        {
            if (VariantEffects[0].gameObject.activeSelf)
            {
                VariantEffects[0].Stop();
            }
            VariantEffects[0].gameObject.SetActive(false);
        }
        else
        {
            VariantEffects[0].gameObject.SetActive(true);
            VariantEffects[0].OnSpawned();
            VariantEffects[0].SetAnimationDataID(backId).SetLoop(true).SetAutoDespawn(false).SetAutoPlay(true);
        }
        if (upId < 100000)
        {
            if (VariantEffects[1].gameObject.activeSelf)
            {
                VariantEffects[1].Stop();
            }
            VariantEffects[1].gameObject.SetActive(false);
        }
        else
        {
            VariantEffects[1].gameObject.SetActive(true);
            VariantEffects[1].OnSpawned();
            VariantEffects[1].SetAnimationDataID(upId).SetLoop(true).SetAutoDespawn(false).SetAutoPlay(true);
        }
        if (downId < 100000)
        {
            if (VariantEffects[2].gameObject.activeSelf)
            {
                VariantEffects[2].Stop();
            }
            VariantEffects[2].gameObject.SetActive(false);
        }
        else
        {
            VariantEffects[2].gameObject.SetActive(true);
            VariantEffects[2].OnSpawned();
            VariantEffects[2].SetAnimationDataID(downId).SetLoop(true).SetAutoDespawn(false).SetAutoPlay(true);
        }
    }

    /// <summary>
    /// Non-player, non-vendor characters get their name and level on two lines; others get an empty
    /// string.
    /// </summary>
    public override string GetDescription()
    {
        if (!isPlayer && !m_Data.IsVender())
        {
            return $"{m_Data.name}\n{m_Data.level}级";
        }

        return string.Empty;
    }

    public override Color GetDescriptionColor()
    {
        return new Color32(255, 240, 143, 255);
    }

    /// <summary>
    /// With useOptimize on, an animation that starts off camera is paused at once; OnBecameVisible
    /// resumes it later.
    /// </summary>
    void Animator_OnStarted()
    {
        characterEffectManager?.RefreshPosition();
        if (useOptimize && CameraManager.singleton.MainCamera.ContainsWorldPosition(m_SelfTrans.position) == false)
        {
            DisplaySys.Pause();
        }
    }

    /// <summary>
    /// Keeps the label above the character by placing it at the display height scaled by 0.01,
    /// slightly in front; a height of 200 gives 2 units.
    /// </summary>
    void onDisplayChange()
    {
        if (mCharacterUI != null)
        {
            mCharacterUI.transform.localPosition = new Vector3(0, DisplaySys.GetHeight() * 0.01f, -0.003f);
            mCharacterUI.RefreshOcclusionShowEffect();
        }
        characterEffectManager.RefreshPosition();
    }

    public override void OnSpawned()
    {
        base.OnSpawned();
        mCharacterUI?.EnableBatchRender();
    }

    /// <summary>
    /// Runs clearOnDespawn before the base call and before unsubscribing the display events, then
    /// resets isInit so Init can run again on reuse.
    /// </summary>
    public override void OnDespawned()
    {
        clearOnDespawn();
        base.OnDespawned();
        if (DisplaySys != null)
        {
            DisplaySys.OnStarted -= Animator_OnStarted;
            DisplaySys.OnCharacterChange -= onDisplayChange;
            DisplaySys.OnRideChange -= onDisplayChange;
        }
        mCharacterUI?.DisableBatchRender();
        isInit = false;
    }

    /// <summary>
    /// Resets the entity for pooling, only when already marked Despawned. StopFollow needs walkSys
    /// and CloseOcclusionShowEffect needs DisplaySys, so both run before those are cleared.
    /// Afterwards Init must run again before movement or display calls.
    /// </summary>
    private void clearOnDespawn()
    {
        if (valid != ValidType.Despawned) return;
        
        isPlayer = false;
        CloseOcclusionShowEffect();
        StopFollow();
        walkSys.StopMove(true, EWalkError.CustomCancel);
        walkSys = null;
        mFollowSystem?.InterruptFollow();
        mFollowSystem = null;
        DisplaySys = null;
        MoveSpeed = WALK_MOVESPEED;
        currentAction = 0;
        useOptimize = false;
        m_PlayerTransStatus = false;
        if (m_PlayerTransferEffect != null)
        {
            m_PlayerTransferEffect.SetActive(false);
        }
        characterEffectManager?.HideAllEffect();
        m_Data = CharacterData.invalid;
    }

    protected virtual void OnBecameVisible()
    {
        if (useOptimize)
        {
            DisplaySys.Resume();
        }
    }

    protected virtual void OnBecameInvisible()
    {
        if (useOptimize)
        {
            DisplaySys.Pause();
        }
    }

    /// <summary>
    /// Records the requested visibility first. If the prefab isn't loaded yet, a load starts and
    /// its callback applies the latest request, so the last call wins.
    /// </summary>
    public void ShowTransferEffect(bool flg)
    {
        m_PlayerTransStatus = flg;

        if (m_PlayerTransferEffect == null)
        {
            m_PlayerTransferHandle = ResourceManager.Instance.LoadAssetAsync("assets/res/prefabs/common/transfereffect.prefab", typeof(GameObject), OnPlayerTransferEffectCallback);
        }
        else
        {
            m_PlayerTransferEffect.SetActive(m_PlayerTransStatus);
        }
    }

    /// <summary>
    /// Clears the pending handle and keeps the template for disposal in OnDestroy. The clone is
    /// parented to this transform and shown or hidden per m_PlayerTransStatus. A null result leaves
    /// the effect unloaded, so a later ShowTransferEffect loads again.
    /// </summary>
    private void OnPlayerTransferEffectCallback(UnityEngine.Object _obj)
    {
        m_PlayerTransferHandle = 0;
        
        if (_obj != null)
        {
            transferTemplate = _obj as GameObject;
            m_PlayerTransferEffect = Util.Clone(transferTemplate, transform);
            m_PlayerTransferEffect.SetActive(m_PlayerTransStatus);
        }
    }

    public void ShowSelectRing(bool show)
    {
        selectRingObj.SetActive(show);
    }

    public void ShowSelectYellow(bool show)
    {
        selectYellow.SetActive(show);
    }

    /// <summary>
    /// Scales and offsets only the character model child, not the entity root or its UI.
    /// </summary>
    public void SetCharacterScal(Vector3 scal)
    {
        characterObj.transform.localScale = scal;
    }

    public void SetCharacterTranPos(Vector3 offset)
    {
        characterObj.transform.localPosition = offset;
    }
}
