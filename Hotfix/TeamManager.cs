/*
 * Keeps the client's view of the party and of the extra controlled roles in step with the server.
 * OnInit registers four protocol handlers and an enter-game listener, and OnDestroy undoes each of
 * them. Team replies are written slot by slot into PlayerDataHolder.teamData. Each change is
 * mirrored onto the local player through PlayerManager, or onto other members' CharacterEntity
 * objects, before RefreshTeamData and a PartyInfo refresh run. Multi requests go out through
 * SendMulti, which tracks pending ids in mMultiLoginData until a reply shows the role online or a
 * timer fires. Replies replace MultiInfo, which the query methods read.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;

public class TeamManager : Manager<TeamManager>
{
    /// <summary>
    /// Created in OnInit and destroyed in OnDestroy, so it is null outside that span.
    /// OnMultiCallback dispatches MULTI on it with a null payload after each multi reply.
    /// </summary>
    public MEvent<TEAM_TYPE_EVENT, object> OnEvent;
    /// <summary>
    /// 地图上的多的信息
    /// </summary>
    public Proto_SC_Multi MultiInfo;

    /// <summary>
    /// 地图上的多对象映射关系
    /// </summary>
    public Dictionary<int, string> MulitObjindex;

    /// <summary>
    /// 队伍玩家对象信息
    /// </summary>
    public Dictionary<int, bool> TeamObjs;

    public bool IsRefreshPos = false;

    /// <summary>
    /// Handle returned by EnrerGame.Add, kept so OnDestroy can remove exactly this listener.
    /// </summary>
    private MEventHandle m_EventHandle;

    /// <summary>
    /// Pending multi requests keyed by the id given to SendMulti; while an id is present, SendMulti
    /// refuses to send for it again. An entry leaves when its timer fires, when a multi reply lists
    /// that uid as online, or when CheckResendMultiData resends it.
    /// </summary>
    private Dictionary<string, Proto_CS_Multi> mMultiLoginData;

    /// <summary>
    /// CheckDropOutAutoBattle sets this to false when a member leaves during an encounter; nothing
    /// in this class sets it to true.
    /// </summary>
    public bool isAutoBttle = false;
    /// <summary>
    /// Each protocol handler and the enter-game listener registered here is undone in OnDestroy,
    /// and the collections created here are cleared and nulled there.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();

        OnEvent = MEvent<TEAM_TYPE_EVENT, object>.Create();

        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC, OnTeamConfigCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MULTI_FUNC, OnMultiCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TEAM_FUNC, OnTeamCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_OPERATION_TEAM_FUNC, OnOperationTeamCallback);

        MulitObjindex = new Dictionary<int, string>();
        TeamObjs = new Dictionary<int, bool>();
        mMultiLoginData = new Dictionary<string, Proto_CS_Multi>();
        m_EventHandle = EventCenter.Instance.EnrerGame.Add(OnEnrerGameEvent);
    }

    /// <summary>
    /// Nothing is reset on disconnect; team slots, MultiInfo and pending logins keep their values.
    /// </summary>
    protected override void OnDisConnect()
    {

    }

    protected override void OnDestroy()
    {
        // The listener is removed first, so an enter-game event cannot reach OnEnrerGameEvent
        // after the fields below are nulled.
        EventCenter.Instance.EnrerGame.Remove(m_EventHandle);
        m_EventHandle = null;
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MULTI_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TEAM_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_OPERATION_TEAM_FUNC);
        MulitObjindex.Clear();
        MulitObjindex = null;
        TeamObjs.Clear();
        TeamObjs = null;
        OnEvent.Destroy();
        OnEvent = null;
        mMultiLoginData.Clear();
        mMultiLoginData = null;
    }

    /// <summary>
    /// Acts only on the BACK kind of enter-game event and only while no multi reply is stored. It
    /// then asks for the multi list using the main player's current map, floor and location, with
    /// the default id.
    /// </summary>
    private void OnEnrerGameEvent(ENRER_GAME_TYPE type)
    {
        if (type == ENRER_GAME_TYPE.BACK)
        {
            if (MultiInfo == null)
            {
                SendMulti("获取多控",PlayerDataHolder.playerData.mapId,PlayerDataHolder.playerData.floor,PlayerDataHolder.location);
            }
        }
    }

    /// <summary>
    /// 设置仙宠跟随对应的人物索引
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="objindex"></param>
    public void AddMulitObjindex(string uid,int objindex)
    {
        // Keeps each uid under at most one objindex by dropping every key that maps to uid before
        // writing the new key. Keys are gathered first because a Dictionary cannot be changed
        // while it is enumerated. Example: {5:"a", 7:"b"} with ("a", 9) becomes {7:"b", 9:"a"}. An
        // objindex already held by another uid is simply overwritten.
        List<int> idxs = new List<int>();//需要移除的索引
        foreach (var data in MulitObjindex)
        {
            if (data.Value == uid)
            {
                idxs.Add(data.Key);
            }
        }
        foreach (var idx in idxs)
        {
            MulitObjindex.Remove(idx);
        }
        MulitObjindex[objindex] = uid;
    }

    /// <summary>
    /// Request 1 with result 1 puts the local player into party mode, and request 0 with result 1
    /// clears the flag and every slot. Any other pair changes no state here, but the PartyInfo
    /// refresh at the end runs for every reply.
    /// </summary>
    private void OnOperationTeamCallback(byte[] data)
    {
        Proto_SC_OperationTeam info = NetManager.ReadMsg<Proto_SC_OperationTeam>(data);
        int type = (int)info.Request;
        int result = (int)info.Result;

        if (type == 1 && result == 1)//组队成功
        {
            Manager<PlayerManager>.Instance.SetPlayerParty();
        }
        else if (type == 0 && result == 1)//取消组队
        {
            PlayerDataHolder.partyModeFlag = false;
            ClearPartyInfos();
        }
        PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, info.KUid);
    }

    /// <summary>
    /// 清空队伍当前的状态
    /// </summary>
    public void ClearPartyInfos()
    {
        // Walks the fixed five slots. A used slot holding the local player is cleared through
        // PlayerManager; any other member found as a CharacterEntity loses its party look. Every
        // non-null slot is then marked unused with ObjIndex 0 but kept in place, and the local
        // player's leader mark is cleared last in all cases.
        var MainPlayer = PlayerDataHolder.playerData;
        for (int i = 0; i < 5; i++)
        {
            Proto_TeamInfo teamInfo = PlayerDataHolder.teamData[i];
            if (teamInfo != null)
            {
                EntityBase entityBase;
                // Looked up before the UseFlag test. A member whose object is not loaded gets no
                // visual change, but its slot is still reset below.
                EntityContainer.entities.TryGetValue(teamInfo.ObjIndex, out entityBase);
                if (teamInfo.UseFlag != 0)
                {
                    if (teamInfo.ObjIndex == MainPlayer.objindex)
                    {
                        Manager<PlayerManager>.Instance.ClearPlayerParty();
                    }
                    else if (entityBase != null && entityBase is CharacterEntity)
                    {
                        CharacterEntity entity = entityBase as CharacterEntity;
                        entity.CloseOcclusionShowEffect();
                        entity.ClearParty();
                    }
                }

                teamInfo.UseFlag = 0;
                teamInfo.ObjIndex = 0;
                PlayerDataHolder.teamData[i] = teamInfo;
            }
        }

        Manager<PlayerManager>.Instance.ClearPlayerLeader();
    }

    private void OnTeamCallback(byte[] data)
    {
        // The Type string selects the full team list, a single slot or an invite; replies of any
        // other type are ignored.
        Proto_SC_Team info = NetManager.ReadMsg<Proto_SC_Team>(data);
        string type = info.Type;

        if (type == "队伍全部信息")
        {
            // Runs before the loop because it compares the still-unchanged teamData against the
            // new list to find who left.
            CheckDropOutAutoBattle(new List<Proto_TeamInfo>(info.AllInfo));//检测自动战斗退出

            // Holds the ObjIndex of every member already written in this pass. If a member moves
            // to a lower slot, its old slot comes up empty later in the loop, and the check below
            // skips clearing it so the party look just applied is not undone. Example: ObjIndex 42
            // moving from slot 3 to slot 2 is added at i=2, so slot 3 leaves it alone at i=3.
            HashSet<int> changedIndexs = new HashSet<int>();
            // Both teamData and AllInfo must have at least five entries.
            for (int i = 0; i < 5; i++)
            {
                Proto_TeamInfo oldInfo = PlayerDataHolder.teamData[i];
                if (info.AllInfo[i].UseFlag == 0)
                {
                    // Only a slot that held someone before needs cleanup; a slot that stays empty
                    // is just stored.
                    if (oldInfo != null && oldInfo.UseFlag != 0 && !changedIndexs.Contains(oldInfo.ObjIndex))//如果之前有数据，清空之前的数据
                    {
                        // Other members have their visuals cleared, while the local player's state
                        // is cleared through PlayerManager with the leave sound. The leader mark
                        // is removed only when the old record sat at Index 0, the leader's place.
                        if (oldInfo.ObjIndex != PlayerDataHolder.playerData.objindex)
                        {
                            EntityBase entityBase;
                            EntityContainer.entities.TryGetValue(oldInfo.ObjIndex, out entityBase);
                            if (entityBase != null && entityBase is CharacterEntity)
                            {
                                CharacterEntity entity = entityBase as CharacterEntity;
                                entity.ClearParty();
                                entity.CloseOcclusionShowEffect();
                                entity.ClearPlayerTempLeave();
                                if (oldInfo.Index == 0)
                                {
                                    entity.ClearLeader();
                                }
                            }
                        }
                        else
                        {
                            Singleton<AudioUtil>.Instance.PlaySE(SEConst.SE72_LeaveTeam);
                            Manager<PlayerManager>.Instance.ClearPlayerParty();
                            Manager<PlayerManager>.Instance.ClearPlayerTempLeave();
                            if (oldInfo.Index == 0)
                            {
                                Manager<PlayerManager>.Instance.ClearPlayerLeader();
                            }
                        }
                    }
                    // The slot is overwritten only after cleanup, because the cleanup above needs
                    // the old record.
                    PlayerDataHolder.SetTeamData(i, info.AllInfo[i]);
                }
                else
                {
                    // Stored first; changedIndexs then reads the ObjIndex back from the stored
                    // slot.
                    PlayerDataHolder.SetTeamData(i, info.AllInfo[i]);
                    changedIndexs.Add(PlayerDataHolder.teamData[i].ObjIndex);
                    // For other members, the party flag, occlusion effect, away flag (from IsAfk)
                    // and leader flag (Index 0) are all reapplied. Members without a loaded
                    // CharacterEntity get no visual change.
                    if (info.AllInfo[i].ObjIndex != PlayerDataHolder.playerData.objindex)
                    {
                        EntityBase entityBase;
                        EntityContainer.entities.TryGetValue(info.AllInfo[i].ObjIndex, out entityBase);
                        if (entityBase != null && entityBase is CharacterEntity)
                        {
                            CharacterEntity entity = entityBase as CharacterEntity;
                            entity.SetParty();
                            entity.OpenOcclusionShowEffect();
                            if (info.AllInfo[i].IsAfk)
                            {
                                entity.SetTempLeave();
                            }
                            else
                            {
                                entity.ClearPlayerTempLeave();
                            }
                            if (info.AllInfo[i].Index == 0)
                            {
                                entity.SetLeader();
                            }
                            else
                            {
                                entity.ClearLeader();
                            }
                        }
                    }
                    else
                    {
                        // The local player gets the same flags through PlayerManager, plus the
                        // join sound.
                        Singleton<AudioUtil>.Instance.PlaySE(SEConst.SE71_JoinedTeam);
                        Manager<PlayerManager>.Instance.SetPlayerParty();
                        if (info.AllInfo[i].IsAfk)
                        {
                            Manager<PlayerManager>.Instance.SetPlayerTempLeave();
                        }
                        else
                        {
                            Manager<PlayerManager>.Instance.ClearPlayerTempLeave();
                        }
                        if (info.AllInfo[i].Index == 0)
                        {
                            Manager<PlayerManager>.Instance.SetPlayerLeader();
                        }
                        else
                        {
                            Manager<PlayerManager>.Instance.ClearPlayerLeader();
                        }
                    }
                }
            }
            // TeamObjs is rebuilt from the new slots before listeners are told through the
            // PartyInfo refresh.
            RefreshTeamData();
            PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, info.KUid);
        }
        else if (type == "队伍单个信息")
        {
            if (info.Info.UseFlag == 0)
            {
                // Read before SetTeamData below, so the cleanup sees who held the slot;
                // info.Info.Index is used directly as the slot index.
                Proto_TeamInfo oldInfo = PlayerDataHolder.teamData[info.Info.Index];
                if (oldInfo != null && oldInfo.UseFlag != 0)
                {
                    if (oldInfo.ObjIndex != PlayerDataHolder.playerData.objindex)
                    {
                        EntityBase entityBase;
                        EntityContainer.entities.TryGetValue(oldInfo.ObjIndex, out entityBase);
                        if (entityBase != null && entityBase is CharacterEntity)
                        {
                            CharacterEntity entity = entityBase as CharacterEntity;
                            entity.ClearParty();
                            entity.ClearPlayerTempLeave();
                            entity.CloseOcclusionShowEffect();
                            if (oldInfo.Index == 0)
                            {
                                entity.ClearLeader();
                            }
                        }
                    }
                    else
                    {
                        Singleton<AudioUtil>.Instance.PlaySE(SEConst.SE72_LeaveTeam);
                        Manager<PlayerManager>.Instance.ClearPlayerParty();
                        Manager<PlayerManager>.Instance.ClearPlayerTempLeave();
                        if (oldInfo.Index == 0)
                        {
                            Manager<PlayerManager>.Instance.ClearPlayerLeader();
                        }
                    }
                }
                PlayerDataHolder.SetTeamData(info.Info.Index, info.Info);
            }
            else
            {
                PlayerDataHolder.SetTeamData(info.Info.Index, info.Info);
                if (info.Info.ObjIndex != PlayerDataHolder.playerData.objindex)
                {
                    EntityBase entityBase;
                    EntityContainer.entities.TryGetValue(info.Info.ObjIndex, out entityBase);
                    if (entityBase != null && entityBase is CharacterEntity)
                    {
                        CharacterEntity entity = entityBase as CharacterEntity;
                        entity.SetParty();
                        entity.OpenOcclusionShowEffect();
                        entity.ClearPlayerTempLeave();
                        if (info.Info.Index == 0)
                        {
                            entity.SetLeader();
                        }
                        else
                        {
                            entity.ClearLeader();
                        }
                    }
                }
                else
                {
                    Singleton<AudioUtil>.Instance.PlaySE(SEConst.SE71_JoinedTeam);
                    Manager<PlayerManager>.Instance.SetPlayerParty();
                    if (info.Info.IsAfk)
                    {
                        Manager<PlayerManager>.Instance.SetPlayerTempLeave();
                    }
                    else
                    {
                        Manager<PlayerManager>.Instance.ClearPlayerTempLeave();
                    }
                    if (info.Info.Index == 0)
                    {
                        Manager<PlayerManager>.Instance.SetPlayerLeader();
                    }
                    else
                    {
                        Manager<PlayerManager>.Instance.ClearPlayerLeader();
                    }
                }
            }
            RefreshTeamData();
            PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, info.KUid);
        }
        else if (type == "邀请组队")
        {
            // An invite changes no team state. It is passed to RoleManager as a TEAM_INVITE apply
            // whose accept action sends a join operation with the inviter's Id, with no reject
            // action.
            ApplyInfo apply = new ApplyInfo(info.Role,
            APPLY_TYPE.TEAM_INVITE,
            () =>
            {
                SendOperation("加入队伍", info.Id);
            },
            null);
            Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_INFO, apply);
        }
    }

    //检测掉落自动战斗
    private void CheckDropOutAutoBattle(List<Proto_TeamInfo> info)
    {
        // Acts only while BattleManager's DropOutAutoBattle is on. A slot that was used before and
        // is null or unused in the new list counts as someone leaving, and the first such slot
        // ends the scan. Example: slots 0 to 2 used before, with slot 2 unused in the new list,
        // sets the flag.
        if (Manager<BattleManager>.Instance.DropOutAutoBattle)
        {
            bool flag = false;
            var team = PlayerDataHolder.teamData;
            // info is indexed up to teamData's length, so the new list must be at least that long.
            for (int i = 0; i < team.Length; i++)
            {
                var t = team[i];
                if (t != null && t.UseFlag != 0)
                {
                    if (info[i] == null || info[i].UseFlag == 0)//有人离队
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (flag)
            {
                // The stop command is sent only when encounterStatus is nonzero and isAutoBttle is
                // set.
                if (PlayerDataHolder.playerData.encounterStatus != 0 && isAutoBttle)//在战斗中退出挂机模式
                {
                    Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
                    Manager<TeamManager>.Instance.isAutoBttle = false;
                }
                // Hook mode is ended on the client, hook movement stops, and a stop-timer command
                // is sent for the main player.
                if (Manager<RoleManager>.Instance.OnHookStatus)//停止自动挂机模式
                {
                    Manager<RoleManager>.Instance.OnHookStatus = false;
                    Manager<PlayerManager>.Instance.playerEntity.StopHookMove();
                    Manager<RoleManager>.Instance.SendAutoBattle("结束计时", PlayerDataHolder.MainPlayerUid);
                }
            }
        }
    }

    /// <summary>
    /// 刷新队伍对象数据,只有队长需要刷新队伍的数据
    /// </summary>
    private void RefreshTeamData()
    {
        // Cleared on every call, so a player who is not the leader always ends with an empty
        // TeamObjs.
        TeamObjs.Clear();
        if (PlayerDataHolder.playerData.objindex == PlayerDataHolder.teamData[0].ObjIndex)//队长
        {
            var team = PlayerDataHolder.teamData;
            // Starts at 1 to skip the leader's own slot. Only slots with UseFlag exactly 1 and a
            // loaded CharacterEntity are recorded, keyed by ObjIndex.
            for (int i = 1; i < team.Length; i++)
            {
                var t = team[i];
                if (t != null && t.UseFlag == 1)//有人
                {
                    EntityBase entityBase;
                    EntityContainer.entities.TryGetValue(t.ObjIndex, out entityBase);
                    if (entityBase != null && entityBase is CharacterEntity)
                    {
                        TeamObjs.Add(t.ObjIndex, true);
                    }
                }
            }
        }
    }

    private void OnTeamConfigCallback(byte[] data)
    {
        Proto_SC_TeamConfig info = NetManager.ReadMsg<Proto_SC_TeamConfig>(data);
        // A config reply only opens the team setting panel, and is dropped if the panel is already
        // open.
        if (UIManager.GetUIPanel<TeamSettingPanel>().eUIState != EUIState.Open)
        {
            UIManager.GetUIPanel<TeamSettingPanel>().Open(info);
        }
    }

    private void OnMultiCallback(byte[] data)
    {
        Proto_SC_Multi info = NetManager.ReadMsg<Proto_SC_Multi>(data);
        // Replaced whole rather than merged, so the query methods always see the latest list.
        MultiInfo = info;
        // This client's roles are kept in the machine's list of clients from now on.
        _ = Manager<MultiClientManager>.Instance;
        foreach (var player in info.Players)
        {
            // A first-get record load is started for each listed role. An online role is removed
            // from the pending logins so SendMulti can target it again.
            Manager<ItemManager>.Instance.LoadFirstGetRecord(player.Uid);
            if (player.Online == 1)
            {
                mMultiLoginData.Remove(player.Uid);
            }
        }
        OnEvent.Dispatch(TEAM_TYPE_EVENT.MULTI, null);
    }

    public void SendConfig(string type, Proto_TeamConfig config)
    {
        Proto_CS_TeamConfig tempData = new Proto_CS_TeamConfig();
        tempData.Config = config;
        tempData.Type = type;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC, tempData);
    }

    /// <summary>
    /// Sends only the request type with no Config; the reply arrives in OnTeamConfigCallback and
    /// opens the setting panel.
    /// </summary>
    public void OpenTeamSetting()
    {
        Proto_CS_TeamConfig tempData = new Proto_CS_TeamConfig();
        tempData.Type = "请求组队设置";
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC, tempData);
    }

    /// <summary>
    /// id defaults to empty for operations that need no target.
    /// </summary>
    public void SendOperation(string type, string id = "")
    {
        Proto_CS_Team tempData = new Proto_CS_Team();
        tempData.Type = type;
        tempData.Id = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TEAM_FUNC, tempData);
    }

    /// <summary>
    /// While the same id is still pending, the request is dropped with a tip. Otherwise the message
    /// is sent and kept in mMultiLoginData until the timer given 4 fires. Example: two calls with
    /// the same id inside that window send only once.
    /// </summary>
    public void SendMulti(string type, int mapId, int floorId, Vector2Int location, string id = "")
    {
        if (mMultiLoginData.ContainsKey(id))
        {
            Manager<NotifyManager>.Instance.Tip("角色正在登录中，请耐心等待", false);
            return;
        }
        Proto_CS_Multi tempData = new Proto_CS_Multi();
        tempData.Type = type;
        tempData.Id = id;
        tempData.Mapid = mapId;
        tempData.Floor = floorId;
        tempData.X = location.x;
        tempData.Y = location.y;
        tempData.KUid = PlayerDataHolder.MainPlayerUid;
        // Stored before sending, so CheckResendMultiData can resend this exact message.
        mMultiLoginData[id] = tempData;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MULTI_FUNC, tempData);

        Timer.AddTimeInvoke(4, () =>
        {
            mMultiLoginData.Remove(id);
        });
    }


    /// <summary>
    /// 判断某个玩家是否是多
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool IsMulti(string uid)
    {
        // True if any listed role has the uid, whether online or not; false while no multi reply
        // is stored.
        bool flag = false;
        if (MultiInfo != null)
        {
            if (MultiInfo.Players != null)
            {
                for (int i = 0; i < MultiInfo.Players.Count; ++i)
                {
                    if (MultiInfo.Players[i].Uid == uid)
                    {
                        flag = true;
                        break;
                    }
                }
            }
        }
        return flag;
    }



    /// <summary>
    /// 判断某个玩家是否是多且在线
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool IsMultiAndOnline(string uid)
    {
        bool flag = false;
        if (MultiInfo != null)
        {
            if (MultiInfo.Players != null)
            {
                for (int i = 0; i < MultiInfo.Players.Count; ++i)
                {
                    // Any Online value of 1 or more counts as online.
                    if (MultiInfo.Players[i].Uid == uid && MultiInfo.Players[i].Online >= 1)
                    {
                        flag = true;
                        break;
                    }
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// 获取除主角外当前多控人数
    /// </summary>
    /// <returns></returns>
    public int GetMulitNum()
    {
        int num = 0;
        if (MultiInfo != null)
        {
            if (MultiInfo.Players != null)
            {
                for (int i = 0; i < MultiInfo.Players.Count; ++i)
                {
                    // Counts online listed roles, skipping entries with a null or empty Uid.
                    if (!string.IsNullOrEmpty(MultiInfo.Players[i].Uid) && MultiInfo.Players[i].Online >= 1)
                    {
                        num++;
                    }
                }
            }
        }
        return num;

    }


    /// <summary>
    /// 判断某个玩家是否队伍中
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool IsTeam(string uid)
    {
        bool flag = false;
        var team = PlayerDataHolder.teamData;
        if (team != null)
        {
            for (int i = 0; i < team.Length; i++)
            {
                // Only slots with UseFlag exactly 1 match.
                if (team[i] != null && team[i].UseFlag == 1 && team[i].Player.Uid == uid)
                {
                    flag = true;
                    break;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// 判断是否是队长
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool IsLeader(string uid)
    {
        // Slot 0 is the leader's slot, so this compares against the uid of its player.
        var team = PlayerDataHolder.teamData;
        return uid == team[0].Player.Uid;
    }

    /// <summary>
    /// 获取队伍中多的数量，不包含主角
    /// </summary>
    /// <returns></returns>
    public int GetTeamMulitCount()
    {
        // Reads MultiInfo.Players without the null checks used above, so a multi reply must
        // already be stored. Each online listed role is counted when IsTeam finds it in a used
        // slot, and each of those checks scans all team slots.
        int num = 0;
        for (int i = 0; i < MultiInfo.Players.Count; ++i)
        {
            Proto_PlayerInfo player = MultiInfo.Players[i];
            if (!string.IsNullOrEmpty(player.Uid) && player.Online >= 1 && IsTeam(player.Uid))
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// 获取队伍上人的数量，包含主角
    /// </summary>
    /// <returns></returns>
    public int GetTeamNum()
    {
        // Counts slots with UseFlag exactly 1, including the local player's own slot.
        int num = 0;
        foreach (var teamInfo in PlayerDataHolder.teamData)
        {
            if (teamInfo != null && teamInfo.UseFlag == 1)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// 检测多控重新登录
    /// </summary>
    public void CheckResendMultiData(string uid)
    {
        // If the uid is still pending, the stored message is resent when the timer given 3 fires
        // and the entry is removed then. Nothing happens for a uid that is not pending.
        if (mMultiLoginData.TryGetValue(uid, out var data))
        {
            Timer.AddTimeInvoke(3, () =>
            {
                Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MULTI_FUNC, data);
                mMultiLoginData.Remove(uid);
            });
        }
    }

}
