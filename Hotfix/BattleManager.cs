/*
 * Coordinates the battle on the client side: it talks to the server through NetManager and holds
 * the state for the current battle. OnInit creates the auto-battle dictionaries and the event
 * dispatcher, registers the network callbacks and sets the unit spacing from the screen aspect.
 * Incoming auto-battle configs fill PlayerAutoConfigs and PetsAutoConfigs, and GetAutoConfig,
 * GetSkill and SendBattleConfig read them back. Commands go to the server through
 * SendBattleCommond, except during a replay, when only the next replay step is dispatched.
 * SetBattleCameraIndex builds a 20-slot table of screen positions, and GetBattlePosition reads it,
 * so the table must be built first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Google.Protobuf.Collections;
using Hotfix.Core;
using cfg.Battle;
using cfg.Battle.ObjectData;
using cfg.Player;
using cfg.Role;
using hotfix.Battle;

/// <summary>
/// Singleton manager reached through Manager&lt;BattleManager&gt;.Instance; its dictionaries exist
/// only between OnInit and OnDestroy.
/// </summary>
public class BattleManager : Manager<BattleManager>
{
    /// <summary> 当前回合的战斗流程阶段(角色行动阶段,是角色行动后的对应选项，宠物是宠物行动后的对应选项) </summary>
    public FightProcessFlag FightProcessFlag;

    /// <summary>
    /// Character list for the battle; cleared to null in OnDestroy.
    /// </summary>
    public RepeatedField<Proto_BattleChar> BattleChars;
    
    /// <summary> 事件分发 </summary>
    public MEvent<BATTLE_TYPE_EVENT, System.Object> OnEvent;
    /// <summary>
    /// Hide callback held for other code; nothing in this class invokes it.
    /// </summary>
    public Action OnHideAction;

    /// <summary> 战斗指令正常执行标记 </summary>
    public bool CmdRunningFlag;
    
    /// <summary> 0到4是玩家，5到9是宠物 </summary>
    public int PlayerIndex;
    
    /// <summary> 是否是自动战斗中 </summary>
    public bool IsAutoBattle;
    
    /// <summary> 是否设置完自动战斗标志 </summary>
    public bool SettingAutoBattle;
    
    /// <summary> 是否脱离自动状态 </summary>
    public bool DropOutAutoBattle;
    
    /// <summary> 人物和宠物的自动战斗配置 </summary>
    public Dictionary<string, Proto_AutoBattle> PlayerAutoConfigs;
    /// <summary>
    /// Pet configs per account uid, held as a fixed array of 5 slots that is addressed by
    /// Proto_AutoBattle.Index.
    /// </summary>
    public Dictionary<string, Proto_AutoBattle[]> PetsAutoConfigs;
    /// <summary>
    /// Per-uid flags, created in OnInit and released in OnDestroy.
    /// </summary>
    public Dictionary<string, bool> PlayerActionMagics;

    /// <summary> 回合剩余时间 </summary>
    public int RoundRemainTime;
    /// <summary>
    /// Map from int to int, created in OnInit and set to null in OnDestroy; this class does not
    /// read it.
    /// </summary>
    public Dictionary<int, int> mPosAction;
    /// <summary> 修护保存行走请求 </summary>
    public WalkRequestInfo saveRequest;

    /// <summary>
    /// Camera preset 0, 1 or 2, set by SetBattleCameraIndex; combined with mScreenType to choose
    /// the position config row.
    /// </summary>
    public int battleCameraIndex;
    
    /// <summary>
    /// Auto-implemented flag with no logic in this class.
    /// </summary>
    public bool LevelOnePetStop { get; set; }
    public bool BossFightStop { get; set; }

    /// <summary> 战斗时间的倍速 </summary>
    public float BattleTimeScale
    {
        // Returns 2 when the player has SpeedUp enabled and 1 otherwise, including when no player
        // data is loaded yet.
        get
        {
            if (PlayerDataHolder.playerData != null)
            {
                return PlayerDataHolder.playerData.SpeedUp ? 2f : 1f;
            }

            return 1f;
        }
    }

    /// <summary>
    /// Lazily filled cache used by GetAutoBattleConfig, one AutoFightConfig per uid.
    /// </summary>
    private Dictionary<string, AutoFightConfig> m_AutoFightConfig = new Dictionary<string, AutoFightConfig>();

    /// <summary>
    /// 是否是大宠物
    /// </summary>
    public bool ScaleBigPet = true;

    /// <summary>
    /// 自动战斗玩家的Uid
    /// </summary>
    public string AutoUid = string.Empty;

    /// <summary>
    /// 显示宠物血蓝的详细信息
    /// </summary>
    public bool IsShowHPMPDetail = true;

    /// <summary>
    /// Sets up the state used by every callback below, so it must run before any registered message
    /// can arrive.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();

        PlayerActionMagics = new Dictionary<string, bool>();
        PlayerAutoConfigs = new Dictionary<string, Proto_AutoBattle>();
        PetsAutoConfigs = new Dictionary<string, Proto_AutoBattle[]>();
        mPosAction = new Dictionary<int, int>();

        // The dispatcher is created before registration because OnWatchCallback dispatches through
        // it.
        OnEvent = MEvent<BATTLE_TYPE_EVENT, System.Object>.Create();

        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PK_FUNC, OnPkCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_WATCH_FUNC, OnWatchCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC, OnBattleConfigCallback);
        // The environment callback restores a walk request that was saved while the state was
        // changing.
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ENVIR_ONMENT_FUNC, onEnvBack);
        
        // Sets X_interval and Y_interval from the aspect ratio and computes mScreenType as a side
        // effect.
        InitBasePosition();
    }

    protected override void OnDisConnect()
    {
        
    }

    /// <summary>
    /// Clears the state and network handlers that OnInit set up; after this the dictionaries are
    /// null and any method that indexes them would throw.
    /// </summary>
    protected override void OnDestroy()
    {
        AutoUid = string.Empty;
        PlayerActionMagics = null;
        PlayerAutoConfigs = null;
        PetsAutoConfigs = null;
        mPosAction = null;

        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PK_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_WATCH_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC);
        
        // Destroys the dispatcher before dropping the reference, so no listener keeps receiving
        // battle events.
        OnEvent.Destroy();
        OnEvent = null;
        BattleChars = null;
    }

    private void OnPkCallback(byte[] data)
    {
    }

    /// <summary>
    /// 宠物和人物的战斗自动配置
    /// </summary>
    /// <param name="data"></param>
    private void OnBattleConfigCallback(byte[] data)
    {
        // A message whose Stype is the auto-battle subtype updates the stored configs; a message
        // with the mark subtype is passed whole to BattleAutoSkillManager; any other subtype is
        // ignored.
        var msg = NetManager.ReadMsg<Proto_SC_AutoBattleConfig>(data);
        if (msg.Stype == "自动战斗")
        {
            switch (msg.Type)
            {
                // A full refresh drops the player entry and nulls the pet slots, keeping the same
                // array, then refills both from msg.Autos; slots that are not in the message stay
                // null.
                case PROTO_MESSAGE_TYPE.PROTO_MESSAGE_TYPE_ALL:
                    if (PlayerAutoConfigs.ContainsKey(msg.KUid))
                        PlayerAutoConfigs.Remove(msg.KUid);
                    if (PetsAutoConfigs.ContainsKey(msg.KUid))
                        for (int i = 0; i < PetsAutoConfigs[msg.KUid].Length; i++)
                            PetsAutoConfigs[msg.KUid][i] = null;

                    for (int i = 0; i < msg.Autos.Count; i++)
                    {
                        var info = msg.Autos[i];
                        // Entries of type 0 are the character config and replace the uid entry;
                        // entries of type 1 are pet configs stored at slot info.Index, which must
                        // be 0 to 4 for the 5-slot array.
                        switch (info.Type)
                        {
                            case 0:
                                PlayerAutoConfigs[msg.KUid] = info;
                                break;
                            case 1:
                                if (!PetsAutoConfigs.ContainsKey(msg.KUid))
                                {
                                    Proto_AutoBattle[] configs = new Proto_AutoBattle[5];
                                    PetsAutoConfigs.Add(msg.KUid, configs);
                                }

                                Proto_AutoBattle[] autoBattleArray = PetsAutoConfigs[msg.KUid];
                                autoBattleArray[info.Index] = info;
                                break;
                        }
                    }

                    break;
                // Adds or overwrites entries like the full refresh, but without clearing first, so
                // slots the message omits keep their old values.
                case PROTO_MESSAGE_TYPE.PROTO_MESSAGE_TYPE_ADD:
                    for (int i = 0; i < msg.Autos.Count; i++)
                    {
                        var info = msg.Autos[i]; 
                        switch (info.Type)
                        {
                            case 0:
                                PlayerAutoConfigs[msg.KUid] = info;
                                break;
                            case 1:
                                if (!PetsAutoConfigs.ContainsKey(msg.KUid))
                                {
                                    var configs = new Proto_AutoBattle[5];
                                    PetsAutoConfigs.Add(msg.KUid, configs);
                                }

                                var arry = PetsAutoConfigs[msg.KUid];
                                arry[info.Index] = info;
                                break;
                        }
                    }
                    break;
                // Deletion ignores info.Index: a single type-1 entry removes the whole pet array
                // for the uid, not just one slot.
                case PROTO_MESSAGE_TYPE.PROTO_MESSAGE_TYPE_DEL:
                    for (int i = 0; i < msg.Autos.Count; i++)
                    {
                        switch (msg.Autos[i].Type)
                        {
                            case 0:
                                PlayerAutoConfigs.Remove(msg.KUid);
                                break;
                            case 1:
                                PetsAutoConfigs.Remove(msg.KUid);
                                break;
                        }
                    }

                    break;
            }
        }
        else if (msg.Stype == "标记")
        {
            Manager<BattleAutoSkillManager>.Instance.ProcessFocusAndGuardData(msg);
        }
    }

    /// <summary>
    /// Indexes the dictionaries directly, so the uid must already hold a config of the requested
    /// type, or a KeyNotFoundException is thrown. For pets, index picks the pet slot and petaction
    /// picks the config inside that pet's list.
    /// </summary>
    public Proto_BattleConfig GetAutoConfig(string uid, int type, int index, int petaction = 0)
    {
        Proto_BattleConfig config;
        if (type == 0)
            config = PlayerAutoConfigs[uid].Config[index];
        else
        {
            config = PetsAutoConfigs[uid][index].Config[petaction];
        }

        // A null entry yields a fresh default config that is not stored, so edits to it do not
        // persist unless the caller writes it back.
        if (config == null)
            config = new Proto_BattleConfig();
        return config;
    }

    /// <summary>
    /// 发送人物和宠物指令配置到服务端
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="type"></param>
    /// <param name="index"></param>
    public void SendBattleConfig(string uid, int type, int index = 0)
    {
        var pk = new Proto_CS_AutoBattleConfig();
        pk.Type = "自动战斗";
        pk.KUid = uid;
        pk.Auto = new Proto_AutoBattle();

        pk.Auto.Type = type;
        pk.Auto.Index = index;

        if (type == 0)
        {
            // Replaces the placeholder built above, so the Type and Index sent are those of the
            // stored entry.
            pk.Auto = PlayerAutoConfigs[uid];
        }
        else
        {
            pk.Auto = PetsAutoConfigs[uid][index];
        }

        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC, pk);
    }

    /// <summary>
    /// ManagerPK 查看功能回调
    /// </summary>
    /// <param name="data"></param>
    private void OnWatchCallback(byte[] data)
    {
        Proto_SC_Watch msg = NetManager.ReadMsg<Proto_SC_Watch>(data);
        // The reply is not interpreted here; listeners on the WATCH event receive the parsed
        // message.
        OnEvent.Dispatch(BATTLE_TYPE_EVENT.WATCH, msg);
    }

    /// <summary>
    /// 打开pk查看
    /// </summary>
    public void OpenPk()
    {
        SendPk("打开PK比赛");
    }

    public void SendPk(string type)
    {
        Proto_CS_PK pk = new Proto_CS_PK();
        pk.Type = type;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PK_FUNC, pk);
    }

    public void SendWatch(string type, int page, int floor)
    {
        Proto_CS_Watch pk = new Proto_CS_Watch();
        pk.Type = type;
        pk.Page = page;
        pk.Floor = floor;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_WATCH_FUNC, pk);
    }

    public void SendEnvirOnment(int battleindex)
    {
        Proto_CS_EnvirOnment pk = new Proto_CS_EnvirOnment();
        pk.Battleindex = battleindex;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ENVIR_ONMENT_FUNC, pk);
    }

    /// <summary>
    /// 回调环境改变数据
    /// </summary>
    /// <param name="data"></param>
    private void onEnvBack(byte[] data)
    {
        // When a walk request was saved, it is replayed only by a player who is not in a team or
        // who leads the team, which keeps members from issuing their own moves.
        var msg = NetManager.ReadMsg<Proto_SC_EnvirOnment>(data);
        
        var isTeam = Manager<TeamManager>.Instance.IsTeam(msg.KUid);
        //当状态改变的时候，保存移动请求
        if (saveRequest.isValid)
        {
            if (!isTeam || (isTeam && Manager<TeamManager>.Instance.IsLeader(msg.KUid)))
            {
                Manager<PlayerManager>.Instance.walkSystem.MoveTo(saveRequest);
            }
        }

        // Always cleared afterwards, so a saved request is replayed at most once, whether or not
        // it was sent.
        saveRequest = WalkRequestInfo.InValid;
    }

    /// <summary>
    /// 检测地图和自己的位置关系
    /// </summary>
    public void CheckMapPos()
    {
        // Reports the current map, floor and tile position so the server can check them against
        // its own record.
        Proto_CS_PlayerFixDungeon pk = new Proto_CS_PlayerFixDungeon();
        pk.MapId = MonoSingleton<MapManager>.instance.currentMapID;
        pk.Floor = MonoSingleton<MapManager>.instance.currentFloor;
        pk.X = PlayerDataHolder.location.x;
        pk.Y = PlayerDataHolder.location.y;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FIX_DUNGEON_FUNC, pk);
    }

    /// <summary>
    /// 战斗状态
    /// CmdRunningFlag 战斗中的标记 SendBattleCommond
    /// </summary>
    public void SendBattleCommond(string commond)
    {
        // During a replay nothing goes to the server; the replay manager is told to advance one
        // recorded action instead.
        if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            //如果是战报回放,直接直接播下一个动作
            OnEvent.Dispatch(BATTLE_TYPE_EVENT.REPLAY_NEXT_ACTION, true);
            return;
        }

        Proto_CS_BattleCommand pk = new Proto_CS_BattleCommand();
        pk.Str = commond;
        // Count is 2 once the character's action is finished, so this command is the pet's, and 1
        // otherwise.
        pk.Count = FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd) ? 2 : 1;
        pk.KUid = BattleDataHolder.CurrentAccount;
        pk.Isauto = IsAutoBattle;
        // In manual play the remaining round time is sent. In auto play the command time of the
        // own battle role is sent, and BattleTime stays at its default if that role is not in
        // BattleRoleContainer.
        if (!IsAutoBattle)
        {
            pk.BattleTime = RoundRemainTime;
        }
        else
        {
            if (BattleRoleContainer.BattleRoleDic.TryGetValue(BattleDataHolder.battlePlayerIndex, out var role))
            {
                pk.BattleTime = role.RoleData.Char.CommondTime;
            }
        }

        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC, pk);

        //正常战斗的时候，收集战报指令路径
        if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            // Records each sent command as formatted JSON in the replay manager's list, building
            // the command path for the battle report.
            Manager<BattleRelpayManager>.Instance.battleCommondList.Add(Log.JsonPrettyFormat(pk.ToString()));
        }
    }

    public void SendLookBattle(string uid)
    {
        Proto_CS_LookBattle pk = new Proto_CS_LookBattle();
        pk.Uid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LOOK_BATTLE_FUNC, pk);
    }

    public void SendCreatePvp(string uid)
    {
        Proto_CS_CreatePvp pk = new Proto_CS_CreatePvp();
        pk.Str = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CREATE_BATTLE_PVP_FUNC, pk);
    }

    public void SendReturnBattle()
    {
        Proto_CS_Returnbattle pk = new Proto_CS_Returnbattle();
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_RETURNBATTLE_FUNC, pk);
    }

    /// <summary>
    /// 获取自动战斗技能类型：0-人物，1-宠物
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="pos"></param>
    public int GetAutoSkillType(string uid, int pos)
    {
        int type = 0;
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
        if (pos == 0)
        {
            type = 0;
        }
        else if (player.battlePetID != -1)
        {
            type = 1;
        }
        else
        {
            type = 0;
        }

        return type;
    }

    /// <summary>
    /// 获得自动战斗配置
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public AutoFightConfig GetAutoBattleConfig(string uid)
    {
        // Returns the same instance for a uid on every call, so changes made by callers persist in
        // the cache.
        AutoFightConfig config;
        if (!m_AutoFightConfig.TryGetValue(uid, out config))
        {
            config = new AutoFightConfig();
            m_AutoFightConfig.Add(uid, config);
        }
        return config;
    }

    /// <summary>
    /// 获取战斗中的带了的宠物索引【0-4】
    /// </summary>
    /// <param name="onRide"></param>
    /// <returns></returns>
    public int GetBattlePetIndex(bool onRide = false)
    {
        // Indexes 0 to 4 and 5 to 9 are paired, so the partner is 5 away, and a unit number of 5
        // or more gives the lower partner. For example, PlayerIndex 2 gives 7 and 7 gives 2; 12
        // gives 17, because 12 % 10 is 2.
        if (onRide)
        {
            return PlayerIndex;
        }
        
        if (PlayerIndex % 10 >= 5)
            return PlayerIndex - 5;
        else
            return PlayerIndex + 5;
    }

    /// <summary>
    /// 获得技能
    /// </summary>
    /// <param name="index">player or pet index</param>
    /// <param name="type">player or pet</param>
    /// <param name="config"></param>
    /// <returns></returns>
    public Proto_TechData GetSkill(string uid, int index, int type, Proto_BattleConfig config)
    {
        Proto_TechData tech = null;
        if (type == 0) //player
        {
            // Character types 0 and 1 both become the built-in attack (config.Type is set to 1),
            // type 2 is the built-in defend, and type 3 looks up techs[Techindex] in the magic
            // group at Skillindex.
            switch (config.Type)
            {
                case 0:
                case 1:
                    config.Type = 1;
                    tech = new Proto_TechData();
                    tech.Use = true;
                    tech.TechId = 7300;
                    tech.SkillId = 73;
                    tech.Memo = "能以普通物理攻击给与打击";
                    tech.Name = "攻击";
                    break;
                case 2:
                    tech = new Proto_TechData();
                    tech.Use = true;
                    tech.TechId = 7400;
                    tech.SkillId = 74;
                    tech.Memo = "能防守来自物理攻击的打击";
                    tech.Name = "防御";
                    break;
                case 3: //skill
                    tech = PlayerDataHolder.GetMagicDatasFromUid(uid)[config.Skillindex].techs[config.Techindex];
                    break;
            }
        }
        else
        {
            // Pet types 0 to 3 all become skill type 3, using the current battle pet's skill list;
            // a Techindex outside 0 to 9 falls back to slot 0, so 12 or -1 both read PetSkills[0].
            switch (config.Type)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    short petindex = PlayerDataHolder.GetPlayerFromUid(uid).battlePetID;
                    PetData petdata = PlayerDataHolder.GetPetDatasFromUid(uid)[petindex];
                    if (config.Techindex < 0 || config.Techindex >= 10)
                        config.Techindex = 0;
                    config.Type = 3;
                    tech = petdata.data.PetSkills[config.Techindex];
                    break;
                // Type 4 is the built-in standby action: TechId and Index are -1 because it uses
                // no skill slot.
                case 4:
                    tech = new Proto_TechData();
                    tech.Use = true;
                    tech.TechId = -1;
                    tech.SkillId = 170;
                    tech.Index = -1;
                    tech.Memo = "什么都不做";
                    tech.Name = "待机";
                    break;
            }
        }

        return tech;
    }

    /// <summary>
    /// 战斗中检查玩家的生还性
    /// </summary>
    /// <returns></returns>
    public bool CheckSurvive()
    {
        // The player is treated as alive while BattleDataHolder.AcountList has any entries.
        return BattleDataHolder.AcountList.Count > 0;
    }

    /// <summary>
    /// web保存战报
    /// </summary>
    /// <param name="info"></param>
    public void SendWebBattle(byte[] info)
    {
        // Fills the data section of the SaveBattle web form with the account, uid, name and the
        // report as Base64, then posts it. Dictionary.Add throws if any of these keys is already
        // in the form.
        Dictionary<string, Dictionary<string, string>> WWWForms =
            Manager<NetManager>.Instance.GetWWWFrom("SaveBattle");
        WWWForms["data"].Add("tel", PlayerDataHolder.account);
        WWWForms["data"].Add("cdkey", PlayerDataHolder.playerData.Uid);
        WWWForms["data"].Add("name", PlayerDataHolder.playerData.name);
        WWWForms["data"].Add("info", Convert.ToBase64String(info));
        Manager<NetManager>.Instance.SendWeb();
    }

    /// <summary>
    /// 战斗log输出
    /// </summary>
    /// <param name="value"></param>
    public void BattleLog(string value)
    {
        // Writes only when BattleDataHolder.IsBattleDebug is set, so these calls cost nothing in
        // normal play beyond building the string.
        if (BattleDataHolder.IsBattleDebug)
        {
            Debug.Log("战斗====>" + value);
        }
    }

    /// <summary>
    /// 判断战斗中是否是玩家阵营
    /// </summary>
    /// <param name="side"></param>
    /// <returns></returns>
    public bool IsPlayerSide(EntrySide side)
    {
        // Returns true when the side matches the side recorded for the local player in this
        // battle.
        return BattleDataHolder.battlePlayerUnitSide == side;
    }
    #region 战斗坐标的初始化
    
    /// <summary>
    /// 宽度间隔
    /// </summary>
    public float X_interval = 0.64f;
    /// <summary>
    /// 高度间隔
    /// </summary>
    public float Y_interval = 0.48f;
    
    //根据当前机型，所对应的分辨率，符合的角度是16:9 = 1.7，两边的适配，都是向外扩充的，所以角度不变
    private Vector2[] direction = new[]
    {
        new Vector2(0.32f, 0.24f), //向上
        new Vector2(-0.32f, 0.24f) //向下
    };

    /// <summary>
    /// 1.7:宽屏16:9 	1.3:宽屏4:3
    /// 向上的角度       x = 0.32f,y=0.24
    /// 向下的角度       x = -0.32f,y=0.24
    /// </summary>
    private void InitBasePosition()
    {
        // The rounded width/height ratio picks the spacing. For example, 1024x768 gives 1.333,
        // which rounds to 1.3 and sets 0.54 and 0.50. Ratios that round to anything other than 1.7
        // or 1.3 keep the current values.
        CalculateScreenType();
        float i = AppManager.ScreenWidth;
        float j = AppManager.ScreenHeight;
        var rate = (float) Math.Round(i / j, 1);
        if (rate == 1.7f)
        {
            X_interval = 0.64f;
            Y_interval = 0.48f;
        }
        else if (rate == 1.3f)
        {
            X_interval = 0.54f;
            Y_interval = 0.50f;
        }
    }

    /// <summary>
    /// Maps the saved battle camera distance, defaulting to 150, to a preset: 150 gives 0, 137
    /// gives 1 and any other value gives 2. It then rebuilds every battle position, because the
    /// preset selects the layout config.
    /// </summary>
    public void SetBattleCameraIndex()
    {
        int pref_ppu = 0;
        if (PlayerPrefs.HasKey("BattleCameraDistance"))
        {
            pref_ppu = PlayerPrefs.GetInt("BattleCameraDistance");
        }
        else
        {
            pref_ppu = 150;
        }

        if (pref_ppu == 150)
        {
            battleCameraIndex = 0;
        }
        else if (pref_ppu == 137)
        {
            battleCameraIndex = 1;
        }
        else
        {
            battleCameraIndex = 2;
        }

        InitBattlePos();
    }


    /// <summary>
    /// 设置摄像机
    /// </summary>
    /// <param name="enterBattle"></param>
    public void SetCameraDistance(bool enterBattle)
    {
        // Entering battle reads BattleCameraDistance and leaving reads CameraDistance, each
        // defaulting to 150. The camera is changed only when that value differs from its current
        // PPU.
        var pref_ppu = 0;

        if (enterBattle)
        {
            if (PlayerPrefs.HasKey("BattleCameraDistance"))
            {
                pref_ppu = PlayerPrefs.GetInt("BattleCameraDistance");
            }
            else
            {
                pref_ppu = 150;
            }
        }
        else if (PlayerPrefs.HasKey("CameraDistance"))
        {
            pref_ppu = PlayerPrefs.GetInt("CameraDistance");
        }
        else
        {
            pref_ppu = 150;
        }

        if (pref_ppu != MonoSingleton<CameraManager>.instance.CurPPU)
            MonoSingleton<CameraManager>.instance.SetMainCameraPPU(pref_ppu);
    }

    /// <summary>
    /// 1.7:宽屏16:9 1.2:宽屏4:3 1:窄屏16:10
    /// 
    /// </summary>
    private void CalculateScreenType()
    {
        // For example, 16:9 is 1.78, giving 0; 4:3 is 1.33, giving 1; and 5:4 is 1.25, giving 1;
        // only ratios below 1.2 give 2.
        var aspect = AppManager.ScreenWidth / (float) AppManager.ScreenHeight;
        if (aspect < 1.2f)
        {
            mScreenType = 2;
        }
        else if (aspect < 1.4f)
        {
            mScreenType = 1;
        }
        else
        {
            mScreenType = 0;
        }
    }

    /// <summary>
    /// 战斗坐标字典
    /// </summary>
    private Dictionary<int, Vector3[]> m_BattlePos;

    /// <summary>
    /// 屏幕类型
    /// </summary>
    int mScreenType;

    /// <summary>
    /// Builds 20 slots: 0 to 9 use the attacker layout and 10 to 19 the defender layout. Existing
    /// arrays are reused and overwritten in place, so references held by callers see the new values
    /// after a camera change.
    /// </summary>
    private void InitBattlePos()
    {
        if (m_BattlePos == null)
        {
            m_BattlePos = new Dictionary<int, Vector3[]>(20);
        }

        for (int i = 0; i < 20; i++)
        {
            int key = i;
            if (!m_BattlePos.ContainsKey(key))
            {
                m_BattlePos.Add(key, new Vector3[2]);
            }

            CalculatePoints(key, m_BattlePos[key]);
        }
    }

    /// <summary>
    /// 战斗坐标的计算
    /// </summary>
    /// <param name="index"></param>
    /// <param name="posArry"></param>
    public void CalculatePoints(int index, Vector3[] posArry)
    {
        // Slot 0 is the standing position mapped through MapManager for depth; slot 1 is the
        // action position, 5 units further along the diagonal.
        Vector2 posV = CalculatPosByIndex(index);

        posArry[0] = MapManager.GetPositionWithDepth(posV);

        Vector2 disV = Vector2.zero;
        // direction[1] has length 0.4, so its normalized form times 5 is (-4, 3). Attacker slots
        // (below 10) move by (4, -3) and defender slots by (-4, 3).
        if (index < 10)
        {
            disV = (direction[1] * -1).normalized * 5;
        }
        else
        {
            disV = direction[1].normalized * 5;
        }

        posArry[1] = new Vector3(posArry[0].x + disV.x, posArry[0].y + disV.y, posArry[0].z); //行动坐标
    }

    /// <summary>
    /// 根据索引获取坐标
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private Vector2 CalculatPosByIndex(int index)
    {
        // Row key = camera preset + 3 × screen type. For example, preset 1 on screen type 2 reads
        // row 7, so there are 9 possible rows.
        var battleType = battleCameraIndex + mScreenType * 3;

        BattleInitPosConfig posConfig = Manager<cfg.ConfigManager>.Instance.GetTbBattleInitPosConfig().GetOrDefault(battleType);

        //以防配置表不存在
        Vector2 basePos = Vector2.zero;
        Vector2 offset = Vector2.zero;
        if (index < 10)
        {
            basePos = new Vector2(2.23f, -0.84f);
        }
        else
        {
            basePos = new Vector2(-2.016f, 0.377f);
        }

        // Without a config row the method returns Vector2.zero, because offset is set only inside
        // this branch.
        if (posConfig != null)
        {
            //基础坐标
            if (index < 5)
            {
                // Slots 0 to 4 stand at AtkPos. Slots 5 to 9 are pushed by AtkDisY along (-0.8,
                // 0.6), the normalized direction[1]. The defender rows use DefPos and are pushed
                // by DefDisY the opposite way.
                basePos = new Vector2(posConfig.AtkPos[0], posConfig.AtkPos[1]);
            }
            else if (index < 10)
            {
                basePos = new Vector2(posConfig.AtkPos[0], posConfig.AtkPos[1]) + direction[1].normalized * posConfig.AtkDisY;
            }
            else if (index < 15)
            {
                basePos = new Vector2(posConfig.DefPos[0], posConfig.DefPos[1]);
            }
            else
            {
                basePos = new Vector2(posConfig.DefPos[0], posConfig.DefPos[1]) +
                          (direction[1] * -1).normalized * posConfig.DefDisY;
            }

            
            // Within each group of five, slot 0 stays at the base; the others spread along (0.8,
            // 0.6), the normalized direction[0].
            var rawDisX = (index < 10) ? posConfig.AtkDisX : posConfig.DefDisX;
            //偏移坐标
            if (index % 5 != 0)
            {
                //左右偏移量，根据index的奇偶性来定
                var rightIndex = (index % 2 == 0) ? -1 : 1;
                // The second row of each side mirrors the sideways direction, so for example slot
                // 7, being odd, moves by -1 instead of +1.
                if ((index >= 5 && index < 10) || index >= 15)
                    rightIndex *= -1;
                
                //上下偏移，固定上下偏移2个位置
                var leftRightIndex = (index % 5 - 2 <= 0) ? 1 : 2;
                offset = basePos + (direction[0] * rightIndex).normalized *
                    rawDisX * leftRightIndex;
            }
            else
            {
                offset = basePos;
            }
        }

        return offset;
    }

    /// <summary>
    /// 获取战斗的坐标
    /// </summary>
    /// <param name="index"></param>
    /// <param name="initPos"></param>
    /// <param name="outPos"></param>
    public void GetBattlePosition(int index, out Vector3 initPos, out Vector3 outPos)
    {
        // The table exists only after SetBattleCameraIndex has run. An index outside 0 to 19
        // yields zero vectors for both positions.
        if (m_BattlePos.ContainsKey(index))
        {
            Vector3[] posArry = m_BattlePos[index];
            initPos = posArry[0];
            outPos = posArry[1];
        }
        else
        {
            initPos = Vector3.zero;
            outPos = Vector3.zero;
        }
    }
    #endregion
}
