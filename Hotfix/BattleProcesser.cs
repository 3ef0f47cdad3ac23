/*
 * Runs the client side of a turn-based battle: it registers handlers for the server's battle
 * messages, stores the incoming character snapshots and action strings in two queues, and drives
 * the scene with coroutines. OnCreateBattleCallback starts EnterBattle, which changes the scene
 * and then walks the controllable accounts. Each round, NextRound dequeues a snapshot, rebuilds
 * units in RefreshData and collects one player step and one pet step per account, either by hand
 * through the selector or by the auto-fight logic. Each step is sent as a letter-prefixed string
 * with hex fields. ProcessCommand then hands the server's action string to BattleCommandRunner,
 * whose completion event schedules the next NextRound. State is shared through BattleDataHolder,
 * BattleRoleContainer and BattleManager.FightProcessFlag, whose PlayerActionEnd and PetActionEnd
 * bits gate every step.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using cfg.Skill;
using DarkTonic.MasterAudio;
using DG.Tweening;
using NorvoVia;
using UniRx;
using UnityEngine;

public class BattleProcesser : ProcesserBase
{
	/// <summary>
	/// Number of battle entries between asset unloads in CheckAutoClean; the setter is private and
	/// this class never assigns it, so it stays at 10.
	/// </summary>
	public static int autoCleanCount { get; private set; } = 10;
	/// <summary>
	/// Static, so the count carries over from one battle to the next and from one instance to
	/// another; EnterBattle raises it once per battle entry and CheckAutoClean resets it to 0 after
	/// an unload.
	/// </summary>
	private static int s_CleanCheckCounter = 0;

	/// <summary>
	/// Fallback thinking time in seconds. RefreshNextRoundStatus uses it when m_RoundTime is 0, and
	/// a unit's positive CommondTime still overrides it.
	/// </summary>
	private const int DEFAULT_ROUND_TIME = 60;
	/// <summary>
	/// Seconds the monitor ticker may count before it closes the client connection. EndRound zeroes
	/// the counter whenever command playback starts, so only a round that never reaches playback
	/// within 180 ticks trips it.
	/// </summary>
	private const int MAX_ROUND_DURATION = 180;

	/// <summary>
	/// Server action strings waiting for playback. OnCommandActionCallback clears the queue before
	/// each enqueue, so at most one string is pending, and ProcessCommand dequeues it.
	/// </summary>
	private Queue<string> BattleCmdQueue = new Queue<string>();
	/// <summary>
	/// Character snapshots, one per round. NextRound waits until this is non-empty and RefreshData
	/// dequeues exactly one; on a reconnect exit a synthetic snapshot flagged END is queued here so
	/// that the round loop ends.
	/// </summary>
	private Queue<Proto_SC_BattleChar> BattleStatusQueue = new Queue<Proto_SC_BattleChar>();

	// 命令播放器
	private BattleCommandRunner m_CommandRunner = new BattleCommandRunner();
	// 单位选取
	private BattleRoleSelector m_UnitSelector = new BattleRoleSelector();

	/// <summary>
	/// Controls how AutoFight starts: when true it acts at once, and when false it first runs a
	/// three-second countdown. When false it also lets RefreshNextRoundStatus start the round
	/// countdown. The account loops set it false before the first account of a round and true after
	/// each account finishes.
	/// </summary>
	bool nextAutoFightRole = false;
	/// <summary>
	/// Base round time in seconds; only the zero check in RefreshNextRoundStatus writes to it,
	/// replacing 0 with DEFAULT_ROUND_TIME.
	/// </summary>
	int m_RoundTime = DEFAULT_ROUND_TIME;
	/// <summary>
	/// MP of the account that is acting, copied in ChangeNextBattleRole from PlayerMpArrary;
	/// SendPlayerCommand compares a tech's Fp against it.
	/// </summary>
	int m_PlayerMp = 0;
	/// <summary>
	/// Unit of the controlled account, looked up in RefreshData from the head of AcountList; its
	/// Side becomes battlePlayerUnitSide.
	/// </summary>
	BattleRole m_PlayerUnit = null;
	/// <summary>
	/// Bit mask from the status message: bit n set means the unit whose Index is n keeps animating
	/// at time scale 1. For example, 5 (binary 101) keeps units 0 and 2 moving, while the rest are
	/// frozen at 0 outside watch and replay modes.
	/// </summary>
	int m_BattleAnimationFlag = 0;
	/// <summary>
	/// Server turn number as received, starting at -1 on creation; every ROUND event shows it plus
	/// one, so turn 0 is displayed as round 1.
	/// </summary>
	int m_BattleSvTurnIndex = 0;
	/// <summary>
	/// True from battle creation until NextRound's first pass clears it. EnterBattle waits on it,
	/// and NextRound uses it to skip the dead-action wait and the account loop on that first pass,
	/// because EnterBattle runs that loop itself.
	/// </summary>
	bool EncountFlag = false;
	/// <summary>
	/// Set when RefreshData dequeues an END snapshot. It stops NextRound and
	/// CommandRunner_OnCompleted from scheduling another round and sends control to
	/// ExitBattleAfterDeadAction.
	/// </summary>
	bool m_BattleExitFlag = false;
	public bool ReplayBattleFlag = false;
	/// <summary>
	/// Set when any reward entry carries a level-up flag; ShowBattleReslut uses it to pick one of
	/// two sound effects.
	/// </summary>
	bool m_AudioFlag = false;
	/// <summary>
	/// 0 after a PvE reward message and 1 after a PvP reward message; the last of the two to arrive
	/// decides how ShowBattleReslut reports.
	/// </summary>
	int m_BattleResultType = 0;
	/// <summary>
	/// Signed DP change from the PvP reward; a positive value is worded as a gain, anything else as
	/// a deduction.
	/// </summary>
	int m_Dp = 0;
	int m_NowDp = 0;
	/// <summary>
	/// Tooltips built by OnRewardCallback and consumed by ShowBattleReslut, which shows each one,
	/// copies it into chat and then clears the list.
	/// </summary>
	List<Proto_SC_ToolTip> m_BattleTools = null;
	/// <summary>
	/// Field flags of the latest snapshot. They pick the battle-attribute sprite in RefreshData and
	/// decide auto-skill type 11, which fires only when none of the four element flags is set.
	/// </summary>
	BC_FIELD_FLAG m_PropertyIndex;

	public string SaveBattleString => saveBattleString.ToString();
	StringBuilder saveBattleString = new StringBuilder();
	/// <summary>
	/// GameObject that owns the round coroutine subscriptions through UniRx AddTo. Destroying it
	/// cancels them, and IsBattleExit treats null as out of battle.
	/// </summary>
	GameObject m_ObservableDisposer = null;

	public bool bugShowFlag = false;
	/// <summary>
	/// RefreshOtherBattleUI picks an entry with Random.Range(0, 6), whose upper bound is exclusive,
	/// so this array must keep at least six entries.
	/// </summary>
	string[] levelOneMonsterSpeeks = new string[] {"小子，有本事你来封印我啊！", "要不要搞我下？本大爷可是1级的哟！", "啊啊啊！！", "封印师在哪里？", "还有谁？还有谁？", "你不封印我，我可逃跑了！"};
	/// <summary>
	/// Makes the level-one auto-battle stop happen at most once per battle; EnterBattle resets it.
	/// </summary>
	bool level0HasStoped;

	/// <summary>
	/// Handle returned by BattleManager.OnEvent.Add; OnDestroy passes it back to Remove.
	/// </summary>
	MEventHandle m_Event = null;
	MapPoint m_LastTargetPoint = null;

	/// <summary>
	/// Weather state saved on entry, before CloseWeather, so that ExitBattle reopens the weather
	/// only if it was open.
	/// </summary>
	bool originalWeatherOpen = false;
	/// <summary>
	/// One-second round countdown subscription. Null means none is running, and the creation sites
	/// check for null, so every Dispose here is followed by setting the field to null.
	/// </summary>
	System.IDisposable m_RoundCountdownAction = null;
	int m_RoundCountdownTime = 0;
	/// <summary>
	/// Per-round stall monitor started by StartBattleMonitor; it is independent of the visible
	/// countdown.
	/// </summary>
	System.IDisposable m_SingleRoundMonitorAction = null;
	int m_SingleRoundMonitorTime = 0;

	/// <summary>
	/// Runner events are subscribed for the instance's lifetime and unsubscribed in OnDestroy.
	/// </summary>
	public BattleProcesser(GameManagerHotfix gameManagerHotfix) : base(gameManagerHotfix)
	{
		m_CommandRunner.OnStarted += CommandRunner_OnStarted;
		m_CommandRunner.OnCompleted += CommandRunner_OnCompleted;
	}

	/// <summary>
	/// Registers one handler per battle protocol id, creates the reward list and loads three
	/// display options from PlayerPrefs.
	/// </summary>
	public override void OnInit()
	{
		base.OnInit();
		m_BattleTools = new List<Proto_SC_ToolTip>();
		m_Event = Manager<BattleManager>.Instance.OnEvent.Add(OnEvent);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC, OnCommandPlayerCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC, OnCommandCharCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_STATUS_FUNC, OnCommandStatusCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC, OnCommandActionCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_COMMAND_EXIT_FUNC, OnCommandExitCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CREATE_BATTLE_FUNC, OnCreateBattleCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_REWARD_FUNC, OnRewardCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_PVP_REWARD_FUNC, OnPvpRewardCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_END_FUNC, OnBattleEndCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_UPLOAD, OnUpLoadBattleData);
		// Writes an explicit 0 on first run so the key exists; the option is on only when the
		// stored value is 1.
		if (!PlayerPrefs.HasKey("StopLevelOne"))
		{
			PlayerPrefs.SetInt("StopLevelOne", 0);
		}
		Manager<BattleManager>.Instance.LevelOnePetStop = PlayerPrefs.GetInt("StopLevelOne") == 1;
		
		// GetInt returns 0 for a missing key, so ScaleBigPet defaults to true and becomes false
		// only when 1 or another non-zero value is stored.
		Manager<BattleManager>.Instance.ScaleBigPet = PlayerPrefs.GetInt("ScaleBigPet") == 0;
		
		// Same first-run default as StopLevelOne; BossFightStop is on only when the stored value
		// is 1.
		if (!PlayerPrefs.HasKey("StopFightBoss"))
		{
			PlayerPrefs.SetInt("StopFightBoss", 0);
		}
		Manager<BattleManager>.Instance.BossFightStop = PlayerPrefs.GetInt("StopFightBoss") == 1;
	}

	/// <summary>
	/// Tears down everything OnInit and the battle set up. The runner is stopped before its events
	/// are unhooked, the holder is destroyed so pending round coroutines are cancelled, the timers
	/// are disposed, and the global battle flags are reset before the handlers are unregistered.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		ActionFactory.Clear();
		Manager<BattleManager>.Instance.OnEvent.Remove(m_Event);
		m_Event = null;
		m_BattleTools.Clear();
		m_BattleTools = null;
		ReplayBattleFlag = false;
		m_CommandRunner.Stop();
		m_CommandRunner.OnStarted -= CommandRunner_OnStarted;
		m_CommandRunner.OnCompleted -= CommandRunner_OnCompleted;
		Object.Destroy(m_ObservableDisposer);
		m_ObservableDisposer = null;
		StopBattleLoop();
		m_BattleAnimationFlag = 0;
		BattleDataHolder.BPFlag = BP_FLAG.NONE;
		BattleDataHolder.battleModeFlag = BATTLE_TYPE.NONE;
		Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_CREATE_BATTLE_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_REWARD_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_PVP_REWARD_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_STATUS_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_COMMAND_EXIT_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_END_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_UPLOAD);
	}

	/// <summary>
	/// Routes UI events from BattleManager. The payload type depends on the event: int for variant
	/// and pet-out, Proto_TechData for skills, ItemData for items, bool for auto, BattleRole for
	/// direct clicks and float for time scale.
	/// </summary>
	void OnEvent(BATTLE_TYPE_EVENT type, object _obj)
	{
		switch (type)
		{
		case BATTLE_TYPE_EVENT.FORCE_EXIT:
			ForceExitBattle();
			break;
		case BATTLE_TYPE_EVENT.PLAYER_POS_OPERATION:
			ChangePosition();
			break;
		case BATTLE_TYPE_EVENT.PLAYER_ESCAPE_OPERATION:
			Escape();
			break;
		case BATTLE_TYPE_EVENT.PLAYER_GUARD_OPERATION:
			Guard();
			break;
		case BATTLE_TYPE_EVENT.PLAYER_VARIANT_OPERATION:
			Variant((int)_obj);
			break;
		case BATTLE_TYPE_EVENT.PLAYER_ATTACK_OPERATION:
			Proto_TechData data = (Proto_TechData) _obj;
			// Manual attack mask. Unlike defaultPlayerAttack it includes IN_FRIEND, so a player
			// can deliberately hit an ally.
			B_TARGET attackFlag = (B_TARGET) (B_TARGET.WHO | B_TARGET.IN_PET | B_TARGET.IN_FRIEND | B_TARGET.IN_ENEMY | B_TARGET.SORO);
			if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.WEAPON_DIRECT))
			{
				attackFlag |= B_TARGET.CHECK_WEAPON;
			}
			// The selector's current unit overrides the index the callback receives, so a
			// highlighted unit wins over the raw pick.
			void Attacked(int index){
				if (m_UnitSelector.currentSelectedUnit != null)
				{
					index = m_UnitSelector.currentSelectedUnit.Index;
				}

				Attack(index);
			}

			m_UnitSelector.BeginSelect(attackFlag, BattleDataHolder.battlePlayerIndex, Attacked);
			break;
		case BATTLE_TYPE_EVENT.END_SELECT:
			m_UnitSelector.EndSelect();
			break;
		case BATTLE_TYPE_EVENT.PLAYER_PET_BACK_OPERATION:
			OnPetBack();
			break;
		case BATTLE_TYPE_EVENT.PLAYER_PET_OUT_OPERATION:
			OnPetOut((int) _obj);
			break;
		case BATTLE_TYPE_EVENT.PLAYER_PET_TECH_OPERATION:
			OnPetSkillButtonClick((Proto_TechData) _obj);
			break;
		case BATTLE_TYPE_EVENT.PLAYER_ITEM_OPERATION:
			OnUsingItem((ItemData) _obj);
			break;
		case BATTLE_TYPE_EVENT.PLAYER_TECH_OPERATION:
			Proto_TechData tech = (Proto_TechData) _obj;
			Dictionary<int, MagicData> dictionary = PlayerDataHolder.GetMagicDatasFromUid(BattleDataHolder.CurrentAccount);
			MagicData magic = null;
			// Finds the MagicData whose skillId matches the tech. Its index field, not the
			// dictionary key, is what the S command carries.
			foreach (KeyValuePair<int, MagicData> item in dictionary)
			{
				if (item.Value.skillId == tech.SkillId)
				{
					magic = item.Value;
					break;
				}
			}
			B_TARGET target = (B_TARGET) tech.Target;
			if (target.HasFlag(B_TARGET.WHO))
			{
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_SKILL_PLAYER, tech);
			}
			// A callback index of -1 means the selection was cancelled: no command is sent, but
			// EndPlayerAction still advances the step. For example, magic 3, tech 10 and target 12
			// send "S|3|A|C".
			m_UnitSelector.BeginSelect(target, BattleDataHolder.battlePlayerIndex, index => {
					if (index != -1)
					{
						BattleDataHolder.skillUsed = true;
						Manager<BattleManager>.Instance.SendBattleCommond(string.Format("S|{0}|{1}|{2}", magic.index.ToString("X"), tech.Index.ToString("X"), index.ToString("X")));
						// Marks that this account used a magic this round; OnCommandPlayerCallback
						// resets these marks to false for each new round.
						Manager<BattleManager>.Instance.PlayerActionMagics[BattleDataHolder.CurrentAccount] = true;
					}
					EndPlayerAction();
				});
			break;
		// Turning auto on while no commands are playing acts at once for the current step, because
		// nextAutoFightRole is forced true. Turning it off restores the UI: the pet menu if the
		// player step is done and a pet exists, otherwise the player menu. It then cancels any
		// pending auto timer.
		case BATTLE_TYPE_EVENT.AUTO_OPERATION:
			bool isAuto = (bool) _obj;
			Manager<BattleManager>.Instance.IsAutoBattle = isAuto;
			if (isAuto)
			{
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, isAuto);
				if (!Manager<BattleManager>.Instance.CmdRunningFlag)
				{
					nextAutoFightRole = true;
					AutoFight();
				}
			}
			else
			{
				if (!Manager<BattleManager>.Instance.CmdRunningFlag)
				{
					if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd) &&
					    BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
					{
						Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PET_UI, true);
					}
					else
					{
						Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, true);
					}
				}
				CancelAutoFight();
			}
			break;
		// A unit was clicked without opening the selector. The click is spent on the player step
		// while it is open, otherwise on the pet step, and each path uses the account's saved
		// battle config to choose the action.
		case BATTLE_TYPE_EVENT.ACTION_WITHOUT_SELECT:
			BattleRole role = _obj as BattleRole;
			if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
			{
				if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_MENU_NON))
				{
					// The player menu is disabled, so an idle "N" fills the player step before the
					// step is closed.
					SendPlayerIdleCommand();
					EndPlayerAction();
				}
				else
				{
					PlayerActionWithOutSelect(0, role);
				}
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, false);
			}
			else if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PetActionEnd))
			{
				if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET_MENU_NON))
				{
					if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
					{
						// With a pet, the default pet command is sent; without one, the account
						// gets a second player action taken from config slot 1.
						CheckAndSendDefaultPetCommand();
					}
					else
					{
						PlayerActionWithOutSelect(1, role);
					}
				}
				else
				{
					PetActionWithOutSelect(role);
				}
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, false);
			}
			break;
		case BATTLE_TYPE_EVENT.TIME_SCALE:
			m_CommandRunner.SetGlobalTimeScale((float) _obj);
			break;
		}
	}

	/// <summary>
	/// Keeps the raw creation bytes for replay unless a replay is being built. A Result above 0
	/// means a battle was created, and its value is the battle type. All per-battle state is reset
	/// before EnterBattle starts, with EnterBattle tied to the game manager's lifetime and its
	/// errors logged.
	/// </summary>
	public void OnCreateBattleCallback(byte[] data)
	{
		Proto_SC_CreateBattle proto_sC_CreateBattle = NetManager.ReadMsg<Proto_SC_CreateBattle>(data);
		if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
		{
			Manager<BattleRelpayManager>.Instance.nowRound = 0;
			Manager<BattleRelpayManager>.Instance.roundCharInfo.Clear();
			Manager<BattleRelpayManager>.Instance.roundActionInfo.Clear();
			Manager<BattleRelpayManager>.Instance.roundBattlePlayerInfo.Clear();
			Manager<BattleRelpayManager>.Instance.battleCommondList.Clear();
			Manager<BattleRelpayManager>.Instance.isBattleEnd = 0;

			Manager<BattleRelpayManager>.Instance.createBattleInfo = data;
		}

		if (proto_sC_CreateBattle.Result > 0)
		{
			bugShowFlag = false;
			saveBattleString.Clear();
			ReplayBattleFlag = false;
			BattleStatusQueue.Clear();
			BattleCmdQueue.Clear();
			EncountFlag = true;
			BattleDataHolder.ReConnectFlag = false;
			BattleDataHolder.MaxBattleRound = 0;
			m_BattleExitFlag = false;
			Manager<BattleManager>.Instance.SetBattleCameraIndex();
			// During replay the live mode is forced to REPLAY_BATTLE and the real type is kept on
			// the replay manager, so watch and replay branches apply throughout.
			if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
			{
				BattleDataHolder.battleModeFlag = BATTLE_TYPE.REPLAY_BATTLE;
				Manager<BattleRelpayManager>.Instance.realBattleType = (BATTLE_TYPE) proto_sC_CreateBattle.Result;
			}
			else
			{
				BattleDataHolder.battleModeFlag = (BATTLE_TYPE) proto_sC_CreateBattle.Result;
			}
			BattleDataHolder.battleSubMode = proto_sC_CreateBattle.RtType;
			if (BattleDataHolder.LastUnit != null)
			{
				BattleDataHolder.LastUnit.SelectRole(false);
				BattleDataHolder.LastUnit = null;
			}
			BattleDataHolder.selfRoleIndex = proto_sC_CreateBattle.Index;
			m_BattleSvTurnIndex = -1;
			BattleDataHolder.IsReConnectFlag = false;
			BattleDataHolder.AcountList.Clear();
			BattleDataHolder.skillSelecting = false;
			BattleRoleContainer.AccountIndexDic.Clear();
			MonoSingleton<MapManager>.instance.ClearAllPathNavigate();
			BattleDataHolder.BattleIndex = proto_sC_CreateBattle.Battleindex;
			// EnterBattle is attached to MGameManagerHotfix and not to the per-battle holder,
			// because the holder is created inside EnterBattle itself.
			Observable.DoOnError(
					Observable.FromCoroutine(() => EnterBattle(proto_sC_CreateBattle.Field)),
					ex => { Debug.LogException(ex); })
				.Subscribe()
				.AddTo(MGameManagerHotfix);
			BattleDataHolder.BattleActivity = (BattleActivityType)proto_sC_CreateBattle.Btid;
		}
	}

	/// <summary>
	/// Per-round list of controllable players. Player[0] is read before the loop, so the message
	/// must carry at least one entry. The round number of the first entry keys the replay storage.
	/// </summary>
	public void OnCommandPlayerCallback(byte[] data)
	{
		Proto_SC_BattlePlayer proto_sC_BattlePlayer = NetManager.ReadMsg<Proto_SC_BattlePlayer>(data);
		if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
		{
			Manager<BattleRelpayManager>.Instance.nowRound = proto_sC_BattlePlayer.Player[0].Round;
			Manager<BattleRelpayManager>.Instance.roundBattlePlayerInfo[Manager<BattleRelpayManager>.Instance.nowRound] = data;
		}

		// On a reconnect in a live battle, the account list is emptied first so that re-adding the
		// accounts does not duplicate them.
		if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE && BattleDataHolder.ReConnectFlag)
		{
			BattleDataHolder.AcountList.Clear();
		}
		// Per-round magic-use marks and variant records are rebuilt from scratch for every
		// message.
		Manager<BattleManager>.Instance.PlayerActionMagics.Clear();
		BattleDataHolder.CanVariantRecord.Clear();
		BattleDataHolder.rubyRound = proto_sC_BattlePlayer.Player[0].LoopyTrialLevel;
		for (int i = 0; i < proto_sC_BattlePlayer.Player.Count; i++)
		{
			Proto_BattlePlayer proto_BattlePlayer = proto_sC_BattlePlayer.Player[i];
			int index = proto_BattlePlayer.Index;
			BP_FLAG bP_FLAG = (BP_FLAG) proto_BattlePlayer.BpFlg;
			// Watch and replay modes add no accounts; only the flags, round and maximum round of
			// the last entry remain.
			if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
			{
				BattleDataHolder.BPFlag = bP_FLAG;
				BattleDataHolder.PlayerSkillFlag = 0;
				BattleDataHolder.PetSkillFlag = 0;
				m_BattleSvTurnIndex = proto_BattlePlayer.Round;
				BattleDataHolder.MaxBattleRound = proto_BattlePlayer.MaxRound;
			}
			else
			{
				Manager<BattleManager>.Instance.PlayerActionMagics.Add(proto_BattlePlayer.Uid, false);
				int round = proto_BattlePlayer.Round;
				if (m_BattleSvTurnIndex != round)
				{
					m_BattleSvTurnIndex = round;
				}
				BattleDataHolder.MaxBattleRound = proto_BattlePlayer.MaxRound;
				BattleDataHolder.CanVariantRecord[index] = proto_BattlePlayer.TransformState;
				string uid = proto_BattlePlayer.Uid;
				// Accounts are appended in message order, which is the order in which
				// ChangeNextBattleRole hands out turns.
				BattleDataHolder.AcountList.Add(uid);
				BattleRoleContainer.AccountIndexDic[uid] = index;
				// Per-account data is stored in arrays indexed by battle position, and
				// ChangeNextBattleRole copies it into the current-account fields when that
				// account's turn starts.
				BattleDataHolder.ItemBoxCountArray[index] = proto_BattlePlayer.ItemLimit;
				BattleDataHolder.BPFlagArray[index] = bP_FLAG;
				BattleDataHolder.PlayerSkillFlagArray[index] = proto_BattlePlayer.PlayerSkillFlag;
				BattleDataHolder.PetSkillFlagArray[index] = proto_BattlePlayer.PetSkillFlag;
			}
		}
	}
	/// <summary>
	/// Stores the round's character snapshot. Outside a reconnect it is queued for NextRound. On a
	/// reconnect the queue is replaced by this snapshot alone: if commands are playing, the
	/// dead-action waits are released so the pending NextRound proceeds; otherwise NextRound is
	/// restarted on a new holder.
	/// </summary>
	public void OnCommandCharCallback(byte[] data)
	{
		Proto_SC_BattleChar proto_SC_BattleChar = NetManager.ReadMsg<Proto_SC_BattleChar>(data);
		if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
		{
			Manager<BattleRelpayManager>.Instance.roundCharInfo[Manager<BattleRelpayManager>.Instance.nowRound] = data;
		}
		Manager<BattleManager>.Instance.BattleChars = proto_SC_BattleChar.Chars;
		
		if (BattleDataHolder.ReConnectFlag)
		{
			BattleStatusQueue.Clear();
			BattleStatusQueue.Enqueue(proto_SC_BattleChar);
			if (Manager<BattleManager>.Instance.CmdRunningFlag)
			{
				if (BattleRoleContainer.BattleRoleDic.Count > 0)
				{
					foreach (var item in BattleRoleContainer.BattleRoleDic.Values)
					{
						// Clearing this ends WaitDeadActionEnd early, so the NextRound that
						// follows playback does not stall on death animations that a reconnect cut
						// short.
						item.NeedWaitDeadAction = false;
					}
				}
				return;
			}
			if (m_ObservableDisposer != null)
			{
				Object.Destroy(m_ObservableDisposer);
			}
			// A fresh holder replaces the destroyed one, which cancels any earlier round coroutine
			// before NextRound is subscribed again.
			m_ObservableDisposer = Object.Instantiate(new GameObject("ObservableDisposer"));
			Observable.FromCoroutine(NextRound).Subscribe()
			          .AddTo(m_ObservableDisposer);
			return;
		}
		BattleStatusQueue.Enqueue(proto_SC_BattleChar);
	}

	/// <summary>
	/// Applies the server's animation mask and turn. While no commands are playing, each unit in
	/// positions 0 to 19 whose bit is set is released to time scale 1.
	/// </summary>
	void OnCommandStatusCallback(byte[] data)
	{
		Proto_SC_BattleStatus proto_SC_BattleStatus = NetManager.ReadMsg<Proto_SC_BattleStatus>(data);
		if (BattleDataHolder.ReConnectFlag)
		{
			BattleDataHolder.ReConnectFlag = false;
		}
		// Kept for RefreshNextRoundStatus, which freezes units whose bit is 0 once they are in
		// position.
		m_BattleAnimationFlag = proto_SC_BattleStatus.Status.Status;
		if (!Manager<BattleManager>.Instance.CmdRunningFlag)
		{
			for (int i = 0; i < 20; i++)
			{
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(i, out BattleRole unit) && (m_BattleAnimationFlag >> unit.Index & 1) == 1)
				{
					unit.SetTimeScale(1);
				}
			}
		}
		m_BattleSvTurnIndex = proto_SC_BattleStatus.Status.Turn;
	}

	/// <summary>
	/// Keeps only the newest action string, saved per round for replay, for ProcessCommand to play.
	/// </summary>
	public void OnCommandActionCallback(byte[] data)
	{
		Proto_SC_BattleAction proto_SC_BattleAction = NetManager.ReadMsg<Proto_SC_BattleAction>(data);
		if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
		{
			Manager<BattleRelpayManager>.Instance.roundActionInfo[Manager<BattleRelpayManager>.Instance.nowRound] = data;
		}
		BattleCmdQueue.Clear();
		BattleCmdQueue.Enqueue(proto_SC_BattleAction.Str);
	}

	/// <summary>
	/// If no playback is running, the exit starts at once. During playback on a reconnect, a
	/// synthetic END snapshot is queued so that RefreshData ends the battle after the current round
	/// finishes. Otherwise the exit also starts immediately.
	/// </summary>
	void OnCommandExitCallback(byte[] data)
	{
		//战斗结束
		if (!Manager<BattleManager>.Instance.CmdRunningFlag)
		{
			ForceExitBattle();
			return;
		}
		//战斗重连 ，服务器发送战斗结束指令
		if (BattleDataHolder.ReConnectFlag)
		{
			BattleDataHolder.ReConnectFlag = false;
			BattleStatusQueue.Clear();
			Proto_SC_BattleChar proto_SC_BattleChar = new Proto_SC_BattleChar();
			proto_SC_BattleChar.BCFIELDFLAG = (int) BC_FIELD_FLAG.END;
			BattleStatusQueue.Enqueue(proto_SC_BattleChar);
		}
		else
		{
			ForceExitBattle();
		}
	}

	/// <summary>
	/// Converts the reward message into a tooltip list in a fixed order: experience with level-ups,
	/// then items, then skills with level-ups, then currencies. Exp index -2 means the player and 0
	/// or above means a pet slot; any other negative value leaves the type unset.
	/// </summary>
	void OnRewardCallback(byte[] data)
	{
		Proto_SC_BattleReward proto_SC_BattleReward = NetManager.ReadMsg<Proto_SC_BattleReward>(data);
		m_BattleResultType = 0;
		Proto_SC_ToolTip proto_SC_ToolTip = null;
		m_BattleTools.Clear();
		m_AudioFlag = false;
		for (int i = 0; i < proto_SC_BattleReward.Exps.Count; i++)
		{
			proto_SC_ToolTip = new Proto_SC_ToolTip();
			proto_SC_ToolTip.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_EXP;
			proto_SC_ToolTip.Exp = new Proto_MessageTip_Exp();
			if (proto_SC_BattleReward.Exps[i].Index == -2)
			{
				proto_SC_ToolTip.Exp.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_PLAYER;
			}
			else if (proto_SC_BattleReward.Exps[i].Index >= 0)
			{
				proto_SC_ToolTip.Exp.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_PET;
				proto_SC_ToolTip.Exp.Index = proto_SC_BattleReward.Exps[i].Index;
			}
			proto_SC_ToolTip.Exp.Total = proto_SC_BattleReward.Exps[i].Num;
			proto_SC_ToolTip.Exp.Ex = proto_SC_BattleReward.Exps[i].ExAddExp;
			m_BattleTools.Add(proto_SC_ToolTip);
			// A Flg of 1 adds a level-up tooltip right after the experience tooltip and selects
			// the level-up sound for the result.
			if (proto_SC_BattleReward.Exps[i].Flg == 1)
			{
				m_AudioFlag = true;
				proto_SC_ToolTip = new Proto_SC_ToolTip();
				proto_SC_ToolTip.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_LEVELUP;
				proto_SC_ToolTip.Levelup = new Proto_LevelUp();
				if (proto_SC_BattleReward.Exps[i].Index == -2)
				{
					proto_SC_ToolTip.Levelup.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_PLAYER;
					proto_SC_ToolTip.Levelup.Level = PlayerDataHolder.playerData.level;
				}
				else if (proto_SC_BattleReward.Exps[i].Index >= 0)
				{
					proto_SC_ToolTip.Levelup.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_PET;
					proto_SC_ToolTip.Levelup.Index = proto_SC_BattleReward.Exps[i].Index;
					// A pet's new level is read from the local pet data at that slot, so the pet
					// must exist in petDatas.
					proto_SC_ToolTip.Levelup.Level = PlayerDataHolder.petDatas[proto_SC_ToolTip.Levelup.Index].data.Level;
				}
				m_BattleTools.Add(proto_SC_ToolTip);
			}
		}
		for (int j = 0; j < proto_SC_BattleReward.Items.Count; j++)
		{
			proto_SC_ToolTip = new Proto_SC_ToolTip();
			proto_SC_ToolTip.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_ITEM;
			proto_SC_ToolTip.Item = new Proto_MessageTip_Item();
			proto_SC_ToolTip.Item.Grano = proto_SC_BattleReward.Items[j].Grano;
			proto_SC_ToolTip.Item.Name = proto_SC_BattleReward.Items[j].Name;
			// Each item reward is announced as a single unit with operation 0, whatever the server
			// sent.
			proto_SC_ToolTip.Item.Num = 1;
			proto_SC_ToolTip.Item.Operation = 0;
			m_BattleTools.Add(proto_SC_ToolTip);
		}
		for (int k = 0; k < proto_SC_BattleReward.Skills.Count; k++)
		{
			// Skill entries with zero or negative experience are skipped entirely.
			if (proto_SC_BattleReward.Skills[k].Num > 0)
			{
				proto_SC_ToolTip = new Proto_SC_ToolTip();
				proto_SC_ToolTip.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_EXP;
				proto_SC_ToolTip.Exp = new Proto_MessageTip_Exp();
				proto_SC_ToolTip.Exp.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_SKILL;
				proto_SC_ToolTip.Exp.Index = proto_SC_BattleReward.Skills[k].Index;
				proto_SC_ToolTip.Exp.Total = proto_SC_BattleReward.Skills[k].Num;
				m_BattleTools.Add(proto_SC_ToolTip);
				if (proto_SC_BattleReward.Skills[k].Flg == 1)
				{
					m_AudioFlag = true;
					proto_SC_ToolTip = new Proto_SC_ToolTip();
					proto_SC_ToolTip.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_LEVELUP;
					proto_SC_ToolTip.Levelup = new Proto_LevelUp();
					proto_SC_ToolTip.Levelup.Type = PROTO_EXP_TYPE.PROTO_EXP_TYPE_SKILL;
					proto_SC_ToolTip.Levelup.Index = proto_SC_BattleReward.Skills[k].Index;
					Proto_TechData[] techs = PlayerDataHolder.magicDatas[proto_SC_BattleReward.Skills[k].Index].techs;
					// The new skill level is taken as the position of the first tech whose Use
					// flag is false. For example, if techs 0 to 2 are usable and tech 3 is not,
					// the level is 3. If every tech is usable, Level keeps its default.
					for (int l = 0; l < techs.Length; l++)
					{
						if (!techs[l].Use)
						{
							proto_SC_ToolTip.Levelup.Level = l;
							break;
						}
					}
					m_BattleTools.Add(proto_SC_ToolTip);
				}
			}
		}
		for (int m = 0; m < proto_SC_BattleReward.Moneys.Count; m++)
		{
			proto_SC_ToolTip = new Proto_SC_ToolTip();
			proto_SC_ToolTip.Type = PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_CURRENCY;
			proto_SC_ToolTip.Currency = new Proto_MessageTip_Currency();
			// Currency ids map directly onto PROTO_CURRENCY by cast.
			proto_SC_ToolTip.Currency.Ctype = (PROTO_CURRENCY)proto_SC_BattleReward.Moneys[m].Id;
			proto_SC_ToolTip.Currency.Num = proto_SC_BattleReward.Moneys[m].Num;
			m_BattleTools.Add(proto_SC_ToolTip);
		}
	}

	/// <summary>
	/// Switches the result display to the DP message and keeps the change and the new total.
	/// </summary>
	void OnPvpRewardCallback(byte[] data)
	{
		Proto_SC_BattlePvpReward proto_SC_BattlePvpReward = NetManager.ReadMsg<Proto_SC_BattlePvpReward>(data);
		m_BattleResultType = 1;
		m_Dp = proto_SC_BattlePvpReward.Dp;
		m_NowDp = proto_SC_BattlePvpReward.NowDp;
	}

	/// <summary>
	/// Marks the recorded replay as complete.
	/// </summary>
	void OnBattleEndCallback(byte[] data)
	{
		Manager<BattleRelpayManager>.Instance.isBattleEnd = 1;
	}

	/// <summary>
	/// The server asks for the recorded battle data, and the replay manager sends it.
	/// </summary>
	private void OnUpLoadBattleData(byte[] data)
	{
		Manager<BattleRelpayManager>.Instance.SendBattleData();
	}

	/// <summary>
	/// Stops target selection and clears the last highlighted unit so that no stale highlight
	/// carries into the next account's turn.
	/// </summary>
	private void EndSelect()
	{
		m_UnitSelector.EndSelect();
		if (BattleDataHolder.LastUnit != null)
		{
			BattleDataHolder.LastUnit.SelectRole(false);
			BattleDataHolder.LastUnit = null;
		}
	}

	/// <summary>
	/// Pops accounts from the head of AcountList until one has a known battle index, then makes it
	/// the acting account. This clears FightProcessFlag, copies that index's MP, flags and skill
	/// flags into the current fields, and highlights its unit. Accounts without an index are logged
	/// and dropped. Returns false in watch and replay modes or when the list runs out.
	/// </summary>
	private bool ChangeNextBattleRole()
	{
		bool bFind = false;
		if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
		{
			return false;
		}
		EndSelect();
		while (BattleDataHolder.AcountList.Count > 0)
		{
			string account = BattleDataHolder.AcountList[0];
			if (BattleRoleContainer.AccountIndexDic.TryGetValue(account, out int playerIndex))
			{
				// A new account starts with both steps open; the AllEnd waits in the account loops
				// depend on this reset.
				Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
				Manager<BattleManager>.Instance.PlayerIndex = playerIndex;
				if (!Manager<BattleManager>.Instance.PlayerActionMagics.ContainsKey(account))
				{
					Manager<BattleManager>.Instance.PlayerActionMagics.Add(account, false);
				}
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SWITCH_BATTLE, account);
				BattleDataHolder.skillUsed = false;
				BattleDataHolder.PlayerMp = m_PlayerMp = BattleDataHolder.PlayerMpArrary[playerIndex];
				BattleDataHolder.battlePlayerIndex = playerIndex;
				BattleDataHolder.CurrentAccount = account;
				BattleDataHolder.BPFlag = BattleDataHolder.BPFlagArray[playerIndex];
				BattleDataHolder.PlayerSkillFlag = BattleDataHolder.PlayerSkillFlagArray[playerIndex];
				BattleDataHolder.PetSkillFlag = BattleDataHolder.PetSkillFlagArray[playerIndex];
				BattleDataHolder.m_HasSendVariantCmd = false;
				BattleDataHolder.AcountList.RemoveAt(0);
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(playerIndex, out BattleRole unit))
				{
					unit.WorldUI.SelectRole(true);
				}
				if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
				{
					Manager<BattleRelpayManager>.Instance.PrintBattleCommont();
				}
				bFind = true;
				break;
			}
			Debug.Log($"=======>没有取到战斗对象,uid = {BattleDataHolder.AcountList[0]}");
			BattleDataHolder.AcountList.RemoveAt(0);
		}
		return bFind;
	}

	/// <summary>
	/// Playback is starting, so selection and the countdown stop, the stall counter resets, the
	/// world labels hide and every unit runs at normal speed.
	/// </summary>
	private void CommandRunner_OnStarted()
	{
		EndRound();
		foreach (BattleRole item in BattleRoleContainer.BattleRoleDic.Values)
		{
			item.WorldUI.SetNameEnabled(false);
			item.WorldUI.SetSliderEnabled(false);
			item.WorldUI.hideBattleMore();
		}
		BattleRoleContainer.SetAllRoleTimeScale(1f);
	}

	/// <summary>
	/// Playback has finished. Unless the battle is ending, the labels are restored and the next
	/// round is scheduled on the holder, so destroying the holder cancels it.
	/// </summary>
	private void CommandRunner_OnCompleted()
	{
		Manager<BattleManager>.Instance.CmdRunningFlag = false;
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, false);
		if (!m_BattleExitFlag)
		{
			foreach (BattleRole item in BattleRoleContainer.BattleRoleDic.Values)
			{
				RefreshEntityInfo(item);
			}
			Observable.FromCoroutine(NextRound).Subscribe()
			          .AddTo(m_ObservableDisposer);
		}
	}

	/// <summary>
	/// Restores a unit's name and, if it is alive, its HP slider according to the mode. In PvP only
	/// the player's side shows sliders, in WATCH every side does, in PVP_WATCH none does, and every
	/// other mode shows all. Dead units keep their slider state.
	/// </summary>
	void RefreshEntityInfo(BattleRole role)
	{
		role.WorldUI.showBattleMore();
		role.WorldUI.SetNameEnabled(true);
		if (!role.IsDead)
		{
			if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P)
			{
				if (Manager<BattleManager>.Instance.IsPlayerSide(role.Side))
				{
					role.WorldUI.SetSliderEnabled(true);
				}
				else
				{
					role.WorldUI.SetSliderEnabled(false);
				}
			}
			else if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH)
			{
				role.WorldUI.SetSliderEnabled(true);
			}
			else if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
			{
				role.WorldUI.SetSliderEnabled(false);
			}
			else
			{
				role.WorldUI.SetSliderEnabled(true);
			}
			role.ResetColor();
		}
	}
	
	// 开始战斗监控
	private void StartBattleMonitor()
	{
		m_SingleRoundMonitorAction?.Dispose();
		m_SingleRoundMonitorTime = 0;

		m_SingleRoundMonitorAction = Observable.Interval(System.TimeSpan.FromSeconds(1))
			.Subscribe(_ =>
			{
				m_SingleRoundMonitorTime++;
				
				if (m_SingleRoundMonitorTime >= MAX_ROUND_DURATION)
				{
					// Reached after 180 ticks without EndRound resetting the counter; the counter
					// is then zeroed, so it would fire again after another 180 ticks.
					NetworkManager.Client.Close(CloseReason.RoundMonitor);
					m_SingleRoundMonitorTime = 0;
				}
			});
	}

	/// <summary>
	/// Applies one queued snapshot. An END snapshot only sets the exit flag. Otherwise it updates
	/// or creates a BattleRole per character, copies HP and MP into each account's player data,
	/// updates the field attribute sprite, destroys units missing from the snapshot and resolves
	/// the player's side. Any exception is logged and leaves the update partly applied.
	/// </summary>
	private void RefreshData()
	{
		Proto_SC_BattleChar proto_SC_BattleChar = BattleStatusQueue.Dequeue();
		m_PropertyIndex = (BC_FIELD_FLAG)proto_SC_BattleChar.BCFIELDFLAG;
		if (m_PropertyIndex == BC_FIELD_FLAG.END)
		{
			m_BattleExitFlag = true;
			return;
		}

		BattleRoleContainer.ActiveUnitIndexs.Clear();
		try
		{
			int playerIndex = -1;
			if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
			{
				// The head of AcountList is the account about to act; its battle index locates
				// m_PlayerUnit further down.
				string account = BattleDataHolder.AcountList[0];
				BattleRoleContainer.AccountIndexDic.TryGetValue(account, out playerIndex);
			}
			for (int i = 0; i < proto_SC_BattleChar.Chars.Count; i++)
			{
				Proto_BattleChar proto_BattleChar = proto_SC_BattleChar.Chars[i];
				int index = proto_BattleChar.Index;
				BattleRoleContainer.ActiveUnitIndexs.Add(index);
				BattleRoleData battleRoleData = new BattleRoleData();
				battleRoleData.Char = proto_BattleChar;
				battleRoleData.SetAttr();
				// Mirrors HP and MP into the account bound to this position, and refreshes the
				// main player's display when that account is the main player.
				foreach (var accountIndex in BattleRoleContainer.AccountIndexDic)
				{
					if (accountIndex.Value == index)
					{
						PlayerData data = PlayerDataHolder.GetPlayerFromUid(accountIndex.Key);
						data.hp = proto_BattleChar.Hp;
						data.maxHp = proto_BattleChar.MaxHp;
						data.mp = proto_BattleChar.Mp;
						data.maxMp = proto_BattleChar.MaxMp;
						PlayerDataHolder.RefreshData(DataRefreshType.PlayerData, accountIndex.Key);
						if (accountIndex.Key == PlayerDataHolder.MainPlayerUid)
						{
							Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.REFRESHMAINPLAYER);
						}
						break;
					}
				}
				BattleDataHolder.PlayerMpArrary[index] = proto_BattleChar.Mp;
				DebuffEffectManager debuffEffectManager;
				BattleRole role;
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out role))
				{
					role.SetAttackCallback(null);
					debuffEffectManager = role.debuffEffectManager;
				}
				else
				{
					// A new unit gets its index and the current battle time scale before it is
					// registered under that index.
					role = new BattleRole(EntityFactory.CreateBattleCharacterEntity(battleRoleData));
					role.Index = index;
					role.SetGlobalTimeScale(Manager<BattleManager>.Instance.BattleTimeScale);
					BattleRoleContainer.BattleRoleDic[index] = role;
					debuffEffectManager = role.debuffEffectManager;
				}
				// Effects are cleared here and redrawn by RefreshDebuff during
				// RefreshNextRoundStatus.
				debuffEffectManager.ClearAllEffect();
				// Marks level-1 left-side units in PvE, apart from two animation ids, as level-one
				// units for the taunt and auto-stop logic in RefreshOtherBattleUI.
				if (proto_BattleChar.AnimationId != 101800 && proto_BattleChar.AnimationId != 101242 && proto_BattleChar.Level == 1 && BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_E && role.Side == EntrySide.Left)
				{
					battleRoleData.LevelOneFlag = true;
				}
				role.RefreshData(battleRoleData);
			}
			uint setSpiritCloudIndex = DebuffEffectManager.GetPropertySpriteNo(m_PropertyIndex);
			// A sprite number of 0 means there is no field attribute to show.
			if (setSpiritCloudIndex == 0)
			{
				MonoSingleton<MapManager>.instance.SetBattleAttrVisible(false);
			}
			else
			{
				MonoSingleton<MapManager>.instance.SetBattleAttr(setSpiritCloudIndex);
			}
			// Units absent from this snapshot are removed. Their keys are gathered first because
			// the dictionary cannot change while it is being enumerated.
			if (BattleRoleContainer.BattleRoleDic.Count > proto_SC_BattleChar.Chars.Count)
			{
				List<int> needExitRoleIndex = new List<int>();
				foreach (int key in BattleRoleContainer.BattleRoleDic.Keys)
				{
					if (!BattleRoleContainer.ActiveUnitIndexs.Contains(key))
					{
						needExitRoleIndex.Add(key);
					}
				}
				foreach (int item2 in needExitRoleIndex)
				{
					BattleRoleContainer.DestoryRole(item2);
				}
			}
			// Watch and replay modes always treat the right side as the player's side.
			if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
			{
				BattleDataHolder.battlePlayerUnitSide = EntrySide.Right;
			}
			else
			{
				BattleRoleContainer.BattleRoleDic.TryGetValue(playerIndex, out m_PlayerUnit);
				BattleDataHolder.battlePlayerUnitSide = m_PlayerUnit.Side;
				m_UnitSelector.Init(BattleRoleContainer.BattleRoleDic);
			}
		}
		catch (System.Exception exception)
		{
			Debug.LogException(exception);
		}
	}
	
	/// <summary>
	/// Redraws a unit's status visuals from its role data: the halo effect first, then the death
	/// effect (which ends the method unless the unit is disappearing or hidden). Otherwise it shows
	/// one abnormal-state effect chosen in the order poison, sleep, stone, inebriety, confusion,
	/// forget, with 0 meaning none. Sleep and stone also stop the animation, and the reverse effect
	/// is drawn on top when flagged.
	/// </summary>
	void RefreshDebuff(BattleRole role)
	{
		BattleRoleData battleRoleData = role.RoleData;
		DebuffEffectManager debuffEffectManager = role.debuffEffectManager;
		role.DoCharacterEffect(CharacterEffectType.GuardEffect, battleRoleData.Char.Halo);
		if (battleRoleData.status.HasFlag(BC_FLAG.DEATH) && role.DisparingFlag != BattleRole.EnumDisappear.Disappear && !role.IsHide)
		{
			debuffEffectManager.ShowDeadEffect();
			return;
		}
		
		uint normalIndex = 0u;
		if (battleRoleData.status.HasFlag(BC_FLAG.ABNORMAL_POISON))
		{
			normalIndex = 110075u;
		}
		else if (battleRoleData.status.HasFlag(BC_FLAG.ABNORMAL_SLEEP))
		{
			normalIndex = 110076u;
			role.AnimationSpeed = 0u;
		}
		else if (battleRoleData.status.HasFlag(BC_FLAG.ABNORMAL_STONE))
		{
			normalIndex = 110077u;
			role.AnimationSpeed = 0u;
		}
		else if (battleRoleData.status.HasFlag(BC_FLAG.ABNORMAL_INEBRIETY))
		{
			normalIndex = 110078u;
		}
		else if (battleRoleData.status.HasFlag(BC_FLAG.ABNORMAL_CONFUSION))
		{
			normalIndex = 110079u;
		}
		else if (battleRoleData.status.HasFlag(BC_FLAG.ABNORMAL_FORGET))
		{
			normalIndex = 110080u;
		}

		debuffEffectManager.ShowNormalDebuffEffect(normalIndex);
		if (battleRoleData.status.HasFlag(BC_FLAG.REVERSE_TYPE))
		{
			debuffEffectManager.ShowReverseEffect();
		}
	}

	/// <summary>
	/// Scene entry for a new battle. It waits for the map warp to finish and for any previous
	/// battle to be fully out, then plays the transitions, loads the battle map and music, and
	/// waits for NextRound's first pass to clear EncountFlag. It then runs the first round's
	/// account loop itself, because NextRound skips that loop on its first pass.
	/// </summary>
	private IEnumerator EnterBattle(int battleMapField)
	{
		level0HasStoped = false;
		Manager<BattleWatchManager>.Instance.m_BulletQue.Clear();
		m_CommandRunner.Init();
		SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT);
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ENTER_BATTEL);
		Manager<RoleManager>.Instance.ShowOrHideOnHookWindow(false);
		yield return new WaitUntil(() => MonoSingleton<GameManagerHotfix>.instance.mapProcesser.warpCompleted && !BattleDataHolder.IsInBattle);
		// Counts this entry toward the periodic asset unload.
		CheckAutoClean();
		BattleRoleContainer.SetAllRoleTimeScale(1f);
		if (m_ObservableDisposer == null)
		{
			m_ObservableDisposer = new GameObject("ObservableDisposer");
		}
		if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
		{
			BattleRoleContainer.AccountIndexDic.TryGetValue(PlayerDataHolder.MainPlayerUid, out int playerIndex);
			BattleDataHolder.battlePlayerIndex = playerIndex;
		}
		// NextRound is started here and waits on BattleStatusQueue, so a snapshot that arrives
		// during the transitions is picked up as soon as loading allows.
		Observable.FromCoroutine(NextRound).Subscribe().AddTo(m_ObservableDisposer);
		BattleDataHolder.IsInBattle = true;
		SingletonExt<EventCenter>.Instance.EnterBattle.Dispatch();
		BattleDataHolder.ResetActionTarget();
		Singleton<AudioUtil>.Instance.PlaySE(201);
		// Saves and stops the current walk request so that movement does not continue under the
		// battle.
		Manager<BattleManager>.Instance.saveRequest = Manager<PlayerManager>.Instance.walkSystem.SaveAndStopCurRequest();
		
		originalWeatherOpen = Manager<WeatherSystem>.Instance.IsOpen;
		Manager<WeatherSystem>.Instance.CloseWeather();
		ScreenTransitionPanel screenTransitionPanel = UIManager.GetUIPanel<ScreenTransitionPanel>();
		SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_ENTER_FRONT);
		// The transition panel must be fully open before the main UI is hidden and the cross-block
		// transition plays.
		yield return new WaitWhile(() => screenTransitionPanel.eUIState != EUIState.Opened);
		MonoSingleton<MapManager>.instance.clickFlagTransform.gameObject.SetActive(false);
		UnityEngine.Debug.Log("==========>clickFlagGameObject.SetActive,pos=3");
		UIGroupLoader.HideGroup("Main");
		yield return screenTransitionPanel.DoTransition<CrossBlocks>();
		EntityFactory.HideGamePool();
		// Blur is switched off only while the screen capture is drawn, then restored if the
		// component exists.
		GaussBlur cameraBlur = MonoSingleton<CameraManager>.instance.MainCamera.gameObject.GetComponent<GaussBlur>();
		if (cameraBlur != null)
		{
			cameraBlur.enabled = false;
		}
		yield return ScreenTransitionPanel.DrawCaptureTextureEffectless();
		if (cameraBlur != null)
		{
			cameraBlur.enabled = true;
		}
		MonoSingleton<CameraManager>.instance.OcclusionOnlyCullingBuilding(false);
		Manager<BattleManager>.Instance.SetCameraDistance(true);
		MonoSingleton<MapManager>.instance.LoadBattleMapByIndex(battleMapField);
		PlayBattleBGM(battleMapField);
		yield return screenTransitionPanel.DoTransition<CrossBlocks>(TransitionDirection.In);
		EntityContainer.Clear();
		SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_ENTER_BACK);
		EntityFactory.ShowBattlePool();
		UIGroupLoader.ShowGroup("Battle");
		// EncountFlag is cleared by NextRound once the first snapshot has been applied and
		// ProcessCommand has started.
		yield return new WaitUntil(() => !EncountFlag);

		if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_SURPRISAL))
		{
			UIManager.GetUIPanel<MapNamePanel>().Open("偷袭");
		}
		else if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.ENEMY_SURPRISAL))
		{
			UIManager.GetUIPanel<MapNamePanel>().Open("被偷袭");
		}

		foreach (var item in BattleRoleContainer.BattleRoleDic.Values)
		{
			item.WorldUI.SetNameEnabled(false);
			item.WorldUI.SetSliderEnabled(false);
		}
		// The first account of the battle starts with nextAutoFightRole false, so auto mode shows
		// its three-second countdown and manual mode gets the round countdown.
		nextAutoFightRole = false;
		ChangeNextBattleRole();
		yield return RefreshNextRoundStatus();
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);

		foreach (BattleRole role in BattleRoleContainer.BattleRoleDic.Values)
		{
			RefreshEntityInfo(role);
		}
		
		StartBattleMonitor();
		if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
		{
			// Every later account acts at once under auto. breakFlag is captured before the wait,
			// so the account that emptied the list ends selection after its two steps.
			yield return new WaitUntil(()=>Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);
			nextAutoFightRole = true;
			while (ChangeNextBattleRole())
			{
				bool breakFlag = BattleDataHolder.AcountList.Count == 0;
				yield return RefreshNextRoundStatus();
				yield return new WaitUntil(()=>Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);
				nextAutoFightRole = true;
				if (breakFlag)
				{
					EndSelect();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Picks a music track index from the battle mode, with -1 for unlisted modes. A floor between
	/// 1457 and 1480 inclusive forces track 16 regardless of mode.
	/// </summary>
	private void PlayBattleBGM(int battleMapID)
	{
		int audioTrackIndex = -1;
		switch (BattleDataHolder.battleModeFlag)
		{
			case BATTLE_TYPE.P_vs_E:
			case BATTLE_TYPE.ANCHORAGE_BATTLE:
				audioTrackIndex = 13;
				break;
			case BATTLE_TYPE.P_vs_P:
			case BATTLE_TYPE.WATCH:
			case BATTLE_TYPE.PVP_WATCH:
			case BATTLE_TYPE.REPLAY_BATTLE:
				audioTrackIndex = 16;
				break;
			case BATTLE_TYPE.BOSS_BATTLE:
				audioTrackIndex = 14;
				break;
			case BATTLE_TYPE.LASTBOSS_BATTLE:
				audioTrackIndex = 15;
				break;
		}

		if (MonoSingleton<MapManager>.instance.currentFloor >= 1457 &&
		    MonoSingleton<MapManager>.instance.currentFloor <= 1480)
		{
			audioTrackIndex = 16;
		}
		
		Singleton<AudioUtil>.Instance.PlayBGM(audioTrackIndex);
	}

	/// <summary>
	/// Handles a countdown that reached 0. Outside PvP it switches auto battle on, and auto then
	/// finishes the turn. In PvP it fills every still-open step of the current account and each
	/// remaining one with an idle or default pet command, marking each step done. endFlag is taken
	/// before ChangeNextBattleRole advances, so the last account stops the loop.
	/// </summary>
	private void RoundTimeUp()
	{
		if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.P_vs_P)
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, true);
			return;
		}
		do
		{
			bool endFlag = BattleDataHolder.AcountList.Count == 0;
			if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
			{
				SendPlayerIdleCommand();
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
			}

			if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PetActionEnd))
			{
				if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
				{
					CheckAndSendDefaultPetCommand();
				}
				else
				{
					SendPlayerIdleCommand();
				}
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
			}

			if (endFlag)
			{
				EndSelect();
				break;
			}
		} while (ChangeNextBattleRole());
	}

	/// <summary>
	/// "N" is the idle command and fills whichever step is open.
	/// </summary>
	private void SendPlayerIdleCommand()
	{
		Manager<BattleManager>.Instance.SendBattleCommond("N");
	}

	/// <summary>
	/// Sends nothing without a pet unit. While the player step is still open it sends "N" for that
	/// step; otherwise it sends the pet default "W|FF|FF".
	/// </summary>
	private void CheckAndSendDefaultPetCommand()
	{
		BattleRole petUnit = GetPetUnit();
		if (petUnit == null)
		{
			return;
		}
		if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
		{
			SendPlayerIdleCommand();
			return;
		}
		Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
	}

	/// <summary>
	/// Runs one round. It waits for earlier death animations (except on the first pass) and for a
	/// snapshot or a forced quit, then applies the snapshot, ends the battle on END, and starts
	/// ProcessCommand. After that it walks the accounts for input, except on the first pass, which
	/// EnterBattle handles.
	/// </summary>
	private IEnumerator NextRound()
	{
		if (!EncountFlag)
		{
			yield return WaitDeadActionEnd();
			BattleDataHolder.ResetActionTarget();
			if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
			{
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
			}
		}
		// A forced quit skips the queue and exits, even if no snapshot ever arrives.
		yield return new WaitUntil(() => BattleStatusQueue.Count > 0 || BattleDataHolder.forceQuitBattle);
		if (BattleDataHolder.forceQuitBattle)
		{
			ForceExitBattle();
			yield break;
		}
		
		BattleDataHolder.skillUsed = false;
		RefreshData();
		if (m_BattleExitFlag)
		{
			Observable.DoOnError(Observable.FromCoroutine(ExitBattleAfterDeadAction), ex =>
			{
				BattleDataHolder.IsInBattle = false;
			}).Subscribe().AddTo(m_ObservableDisposer);
			yield break;
		}
		
		// Both steps open for the new round; ProcessCommand waits for all accounts to reach AllEnd
		// before it plays anything.
		Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
		Observable.FromCoroutine(() => ProcessCommand()).Subscribe().AddTo(m_ObservableDisposer);
		if (EncountFlag)
		{
			EncountFlag = false;
			yield break;
		}
		
		//观战模式不创建百分比，人物不可操作
		if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
		{
			// Watch and replay modes make one pass, and ChangeNextBattleRole returns false there
			// without selecting anyone.
			ChangeNextBattleRole();
			yield return RefreshNextRoundStatus();
			yield return new WaitUntil(()=>Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);
		}
		else
		{
			// Same account loop as in EnterBattle, except the first account waits for the auto
			// countdown.
			nextAutoFightRole = false;
			while (ChangeNextBattleRole())
			{
				bool breakFlag = BattleDataHolder.AcountList.Count == 0;
				yield return RefreshNextRoundStatus();
				yield return new WaitUntil(()=>Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);
				nextAutoFightRole = true;
				if (breakFlag)
				{
					EndSelect();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Prepares units and UI for input. It redraws debuffs, turns units for surprise attacks, and
	/// freezes or releases each unit per the animation mask once it is in position, then waits
	/// until all living units are in place. Replay mode auto-completes the turn. A live battle with
	/// an enemy surprise sends idle commands for both steps; otherwise the menus, the countdown and
	/// auto fight are started.
	/// </summary>
	private IEnumerator RefreshNextRoundStatus()
	{
		foreach (BattleRole role in BattleRoleContainer.BattleRoleDic.Values)
		{
			RefreshDebuff(role);
			// On a player surprise the enemy side faces away; on an enemy surprise the player's
			// side does; otherwise facing and the sneak flag are reset.
			if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_SURPRISAL))
			{
				if (role.Side != BattleDataHolder.battlePlayerUnitSide)
				{
					role.CurrentDirection = role.InitDirection.Reverse();
					role.SneakAttack = true;
				}
			}
			else if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.ENEMY_SURPRISAL))
			{
				if (role.Side == BattleDataHolder.battlePlayerUnitSide)
				{
					role.CurrentDirection = role.InitDirection.Reverse();
					role.SneakAttack = true;
				}
			}
			else
			{
				if (role.InitDirection != role.CurrentDirection)
				{
					role.ResetDirection();
				}
				role.SneakAttack = false;
			}
			
			if (!role.IsDead)
			{
				// This unit's bit of the mask: 1 keeps it animating, 0 freezes it while the player
				// thinks, except in watch and replay modes.
				int flag = m_BattleAnimationFlag >> role.Index & 1;
				if (((BC_FLAG)role.RoleData.Char.Bcflag).HasFlag(BC_FLAG.APPEAR))
				{
					// Units flagged APPEAR first play their return move, and the time scale and
					// returnCompleted are set only after that coroutine completes.
					Observable.FromCoroutine(() => role.Return())
						.Subscribe(_ =>
						{
							role.IsInPosition = true;
							if (flag == 0)
							{
								if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
								{
									role.SetTimeScale(1f);
								}
								else
								{
									role.SetTimeScale(0f);
								}
							}
							else
							{
								role.SetTimeScale(1f);
							}
							role.returnCompleted = true;
						},
						ex =>
						{
							Debug.LogException(ex);
						}).AddTo(m_ObservableDisposer);
				}
				else if (role.IsInPosition)
				{
					if (flag == 0)
					{
						if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
						{
							role.SetTimeScale(1f);
						}
						else
						{
							role.SetTimeScale(0f);
						}
					}
					else
					{
						role.SetTimeScale(1f);
					}
					role.returnCompleted = true;
					if (!role.SneakAttack)
					{
						role.CurrentDirection = role.InitDirection;
					}
				}
			}
		}
		yield return WaitIntoPositionActionEnd();
		if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
		{
			// Replay has no input, so both steps are marked done and an idle command is sent
			// before the round label updates.
			Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
			Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
			Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
			SendPlayerIdleCommand();
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.REPLAY_UI);
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
			yield break;
		}
		
		if (!Manager<BattleManager>.Instance.CmdRunningFlag)
		{
			Manager<BattleManager>.Instance.FightProcessFlag = FightProcessFlag.None;
			// Under an enemy surprise the player cannot act: both steps are filled with idle or
			// default pet commands and closed.
			if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE && BattleDataHolder.BPFlag.HasFlag(BP_FLAG.ENEMY_SURPRISAL))
			{
				SendPlayerIdleCommand();
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
				if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
				{
					CheckAndSendDefaultPetCommand();
				}
				else
				{
					SendPlayerIdleCommand();
				}
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
				yield break;
			}
			RefreshOtherBattleUI(BattleDataHolder.BPFlag, BattleDataHolder.battleModeFlag);
			if (BattleDataHolder.battleModeFlag != BATTLE_TYPE.WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.PVP_WATCH && BattleDataHolder.battleModeFlag != BATTLE_TYPE.REPLAY_BATTLE)
			{
				if (!nextAutoFightRole)
				{
					// Only the first account of a round starts a countdown, since
					// nextAutoFightRole is true for later accounts.
					if (m_RoundTime == 0)
					{
						m_RoundTime = DEFAULT_ROUND_TIME;
					}
					m_RoundCountdownTime = m_RoundTime;
					// * Here set the thinking time of the player in each round
					if (BattleRoleContainer.BattleRoleDic.TryGetValue(BattleDataHolder.battlePlayerIndex, out var role)
					    && role.RoleData.Char.CommondTime > 0)
					{
						m_RoundCountdownTime = role.RoleData.Char.CommondTime;
					}
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, m_RoundCountdownTime);

					// The ticker is created once and reused across accounts until EndRound or an
					// action end disposes it. Ticks after reaching 0 do nothing; when the count
					// reaches 0, RoundTimeUp fills the steps.
					if (m_RoundCountdownAction == null)
					{
						m_RoundCountdownAction = Observable.Interval(System.TimeSpan.FromSeconds(1))
							.Subscribe(time =>
							{
								if (m_RoundCountdownTime == 0)
								{
									return;
								}
								m_RoundCountdownTime--;
								Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, m_RoundCountdownTime);
								if (m_RoundCountdownTime == 0)
								{
									RoundTimeUp();
								}
							});
					}
				}
				// PvP never keeps auto battle on: the dispatch goes through OnEvent, which clears
				// IsAutoBattle and cancels auto fight, so the check below then takes the manual
				// branch.
				if (Manager<BattleManager>.Instance.IsAutoBattle && BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P)
				{
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, false);
				}
				if (Manager<BattleManager>.Instance.IsAutoBattle)
				{
					AutoFight();
				}
				else
				{
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
					foreach (BattleRole role in BattleRoleContainer.BattleRoleDic.Values)
					{
						role.WorldUI.showBattleMore();
					}
				}
			}
		}
	}

	/// <summary>
	/// Chooses which menus to show for the acting account and handles disabled menus. A disabled
	/// player menu is filled with "N" and closed; if the pet menu is also disabled, that step is
	/// filled too, otherwise the pet menu opens. The per-mode part then sets the auto indicator,
	/// runs the level-one taunts, marks watch turns done, or starts the replay countdown.
	/// </summary>
	void RefreshOtherBattleUI(BP_FLAG uiFlag, BATTLE_TYPE battleMode)
	{
		if (battleMode == BATTLE_TYPE.WATCH || battleMode == BATTLE_TYPE.PVP_WATCH)
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.WATCH_UI);
		}
		else if (battleMode == BATTLE_TYPE.REPLAY_BATTLE)
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.REPLAY_UI);
		}
		else if (uiFlag.HasFlag(BP_FLAG.PLAYER_MENU_NON))
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, false);
			SendPlayerIdleCommand();
			Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
			if (uiFlag.HasFlag(BP_FLAG.PET_MENU_NON))
			{
				if (uiFlag.HasFlag(BP_FLAG.PET))
				{
					CheckAndSendDefaultPetCommand();
				}
				else
				{
					SendPlayerIdleCommand();
				}
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
			}
			else if (!Manager<BattleManager>.Instance.IsAutoBattle)
			{
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PET_UI, true);
			}
		}
		else if (!Manager<BattleManager>.Instance.IsAutoBattle)
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, true);
		}
		switch (battleMode)
		{
			
			case BATTLE_TYPE.P_vs_E:
				if (Manager<BattleManager>.Instance.IsAutoBattle)
				{
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, true);
				}
				else
				{
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, false);
				}
				// Each living level-one unit speaks a random line. If any does, a sound plays, and
				// when the LevelOnePetStop option is set, auto battle is switched off once per
				// battle.
				if (!level0HasStoped)
				{
					bool stop = false;
					foreach (BattleRole role in BattleRoleContainer.BattleRoleDic.Values)
					{
						if (!role.IsDead && role.RoleData.LevelOneFlag)
						{
							System.IDisposable disposableSpeek = null;
							// The subscription disposes of itself when the speech coroutine
							// completes.
							disposableSpeek = Observable.FromCoroutine(() => role.Speek(0, 0, 0, levelOneMonsterSpeeks[UnityEngine.Random.Range(0, 6)]))
								.Subscribe(_ => { disposableSpeek?.Dispose(); });
							stop = true;
						}
					}
					if (stop)
					{
						Singleton<AudioUtil>.Instance.PlaySE(476);
					}
					if (stop && Manager<BattleManager>.Instance.LevelOnePetStop)
					{
						Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, false);
						level0HasStoped = true;
					}
				}
				break;
			case BATTLE_TYPE.P_vs_P:
			case BATTLE_TYPE.ANCHORAGE_BATTLE:
			case BATTLE_TYPE.BOSS_BATTLE:
			case BATTLE_TYPE.LASTBOSS_BATTLE:
			case BATTLE_TYPE.DP_BATTLE:
				if (Manager<BattleManager>.Instance.IsAutoBattle)
				{
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, true);
				}
				else
				{
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_AUTO_UI, false);
				}
				break;
			case BATTLE_TYPE.WATCH:
			case BATTLE_TYPE.PVP_WATCH:
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.WATCH_UI);
				break;
			case BATTLE_TYPE.REPLAY_BATTLE:
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ROUND, m_BattleSvTurnIndex + 1);
				// The replay countdown starts at 3 seconds and, when it reaches 0, marks both
				// steps done so that ProcessCommand can play the round.
				if (ReplayBattleFlag && m_RoundCountdownAction == null)
				{
					m_RoundCountdownTime = 3;
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, m_RoundCountdownTime);
					m_RoundCountdownAction = Observable.Interval(System.TimeSpan.FromSeconds(1))
						.Subscribe(time =>
						{
							if (m_RoundCountdownTime == 0)
							{
								return;
							}
							m_RoundCountdownTime--;
							Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, m_RoundCountdownTime);
							if (m_RoundCountdownTime == 0)
							{
								Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
								Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
								Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.REPLAY_UI);
							}
						});
				}
				break;
		}
	}

	/// <summary>
	/// Called when playback starts: it ends selection, stops the countdown and resets the stall
	/// counter.
	/// </summary>
	private void EndRound()
	{
		m_UnitSelector.EndSelect();
		m_RoundCountdownAction?.Dispose();
		m_RoundCountdownAction = null;
		m_SingleRoundMonitorTime = 0;
	}

	/// <summary>
	/// Closes the player step. In manual mode with the pet menu disabled, a player with a pet gets
	/// the default pet command and both steps close. A petless player whose first step is done
	/// closes the pet step. A petless player whose first step is still open gets the player menu
	/// again for a second action. With the pet menu available, the pet is highlighted and its menu
	/// opens. Auto mode only closes the step, and after the last account it starts the run and
	/// stops the countdown.
	/// </summary>
	void EndPlayerAction()
	{
		//回合结束前，玩家操作结束
		if (!Manager<BattleManager>.Instance.IsAutoBattle)
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, false);
			if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET_MENU_NON))
			{
				if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
				{
					Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
					CheckAndSendDefaultPetCommand();
					Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
				}
				else if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
				{
					EndPetAction();
				}
				else
				{
					Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, true);
					BattleRoleContainer.BattleRoleDic[BattleDataHolder.battlePlayerIndex].WorldUI.SelectRole(true);
				}
			}
			else
			{
				GetPetUnit()?.WorldUI.SelectRole(true);
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PET_UI, true);
			}
		}
		else
		{
			Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
			if (BattleDataHolder.AcountList.Count == 0)
			{
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, true);
				m_RoundCountdownAction?.Dispose();
				m_RoundCountdownAction = null;
			}
		}
	}

	/// <summary>
	/// Closes the pet step. In manual mode, if the player step is still open it is closed and the
	/// pet menu opens one frame later. Otherwise, or in auto mode, the pet step is closed, and
	/// after the last account BATTLE_RUN is dispatched and the countdown is disposed.
	/// </summary>
	void EndPetAction()
	{
		//回合结束前，宠物操作结束
		if (!Manager<BattleManager>.Instance.IsAutoBattle)
		{
			if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
			{
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
				CommonUtils.DelayFrameDoAction(1, () => { Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PET_UI, true); });
			}
			else
			{
				Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
				if (BattleDataHolder.AcountList.Count == 0)
				{
					Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, true);
					m_RoundCountdownAction?.Dispose();
					m_RoundCountdownAction = null;
				}
			}
		}
		else
		{
			Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
			if (BattleDataHolder.AcountList.Count == 0)
			{
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, true);
				m_RoundCountdownAction?.Dispose();
				m_RoundCountdownAction = null;
			}
		}
	}

	/// <summary>
	/// Returns the acting account's pet unit, or null when no unit sits at the index BattleManager
	/// reports.
	/// </summary>
	private BattleRole GetPetUnit()
	{
		int petIndex = Manager<BattleManager>.Instance.GetBattlePetIndex(false);
		BattleRole result = null;
		BattleRoleContainer.BattleRoleDic.TryGetValue(petIndex, out result);
		return result;
	}

	/// <summary>
	/// Plays one round's action string. It waits until earlier playback has ended, every account
	/// has finished both steps and the string has arrived. Then it marks playback running, parses
	/// the string against the current units, resets every unit to normal speed with idle
	/// animations, and runs the runner, waiting first for the global time scale to be non-zero.
	/// </summary>
	IEnumerator ProcessCommand()
	{
		yield return new WaitWhile(() => Manager<BattleManager>.Instance.CmdRunningFlag);

		yield return new WaitUntil(() =>
			BattleDataHolder.AcountList.Count == 0 &&
			Manager<BattleManager>.Instance.FightProcessFlag == FightProcessFlag.AllEnd);

		yield return new WaitWhile(() => BattleCmdQueue.Count == 0);

		m_UnitSelector.EndSelect();
		if (BattleDataHolder.LastUnit != null)
		{
			BattleDataHolder.LastUnit.SelectRole(false);
			BattleDataHolder.LastUnit = null;
		}
		Manager<BattleManager>.Instance.CmdRunningFlag = true;
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.BATTLE_RUN, true);
		Manager<BattleManager>.Instance.mPosAction.Clear();
		string cmd = BattleCmdQueue.Dequeue();
		m_CommandRunner.ParseCommand(cmd, BattleRoleContainer.BattleRoleDic);
		foreach (BattleRole role in BattleRoleContainer.BattleRoleDic.Values)
		{
			role.SetTimeScale(1f);
			role.SetGlobalTimeScale(1f);
			if (!role.IsDead)
			{
				role.PlayIdle(); 
			}
		}
		
		m_CommandRunner.Run();
		yield return new WaitUntil(() => BattleRoleContainer.GlobalTimeScale != 0f);
		yield return m_CommandRunner.RunProcess();
	}

	/// <summary>
	/// Exit is tied to the game manager and not to the battle holder, because ExitBattle destroys
	/// that holder.
	/// </summary>
	public void ForceExitBattle()
	{
		
		Observable.FromCoroutine(ExitBattle).Subscribe().AddTo(MGameManagerHotfix);
	}

	/// <summary>
	/// Leaves the battle and restores the world. It stops playback and clears units, applies the
	/// auto-battle stop rules, destroys the holder and timers, reopens the weather, runs the
	/// transition, swaps the entity pools back, restores the main UI and music, resets battle
	/// globals, shows the rewards, and finally refreshes the main player and pet.
	/// </summary>
	IEnumerator ExitBattle()
	{
		m_CommandRunner.Stop();
		BattleRoleContainer.Clear();
		BattleRoleContainer.SetAllRoleTimeScale(1f);
		// These run before battleModeFlag is reset further down, because both read the mode of the
		// battle that just ended.
		InjuryStopAutoBattle();
		SettingAutoBattle();
		Manager<BattleManager>.Instance.CheckMapPos();
		ReplayBattleFlag = false;
		Object.Destroy(m_ObservableDisposer);
		m_ObservableDisposer = null;
		m_SingleRoundMonitorAction?.Dispose();
		SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT);
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.OUT_BATTEL);
		UIManager.GetUIPanel<ElementRestrainTipPanel>().Close();
		ScreenTransitionPanel screenTransitionPanel = UIManager.GetUIPanel<ScreenTransitionPanel>();
		
		if (originalWeatherOpen)
		{
			Manager<WeatherSystem>.Instance.OpenWeather();
		}
		
		yield return new WaitWhile(() => screenTransitionPanel.eUIState != EUIState.Opened);
		UIGroupLoader.HideGroup("Battle");
		yield return screenTransitionPanel.DoTransition<CrossBlocks>();
		Manager<BattleManager>.Instance.SetCameraDistance(false);
		Manager<ActivityManager>.Instance.OpenWorldBOSSPanel();
		Manager<BattleManager>.Instance.CmdRunningFlag = false;
		BattleDataHolder.BPFlag = BP_FLAG.NONE;
		StopBattleLoop();
		AudioManager.StopBGM();
		m_UnitSelector?.Clear();
		EntityFactory.HideBattlePool();
		EntityFactory.ShowGamePool();
		if (Manager<PlayerManager>.Instance.playerEntity != null)
		{
			Manager<PlayerManager>.Instance.playerEntity.characterEffectManager.HideAllEffect();
		}
		MonoSingleton<MapManager>.instance.ClearBattleMap();
		FrameDrawer.Clear();
		// IsOutBattle is true only while the return transition plays.
		BattleDataHolder.IsOutBattle = true;
		yield return screenTransitionPanel.DoTransition<CrossBlocks>(TransitionDirection.In);
		SingletonExt<EventCenter>.Instance.ScreenEffect.Dispatch(SCREEN_EFFECT_TYPE.BATTLE_OUT_BACK);
		BattleDataHolder.IsOutBattle = false;
		Manager<PlayerManager>.Instance.playerEntity.gameObject.SetActive(true);
		UIGroupLoader.ShowGroup("Main");
		Singleton<AudioUtil>.Instance.PlayBGM(MonoSingleton<MapManager>.instance.currentMapBGMID);
		MonoSingleton<MapManager>.instance.SetBattleAttrVisible(false);
		MonoSingleton<MapManager>.instance.clickFlagTransform.gameObject.SetActive(true);
		Manager<BattleManager>.Instance.SendEnvirOnment(BattleDataHolder.BattleIndex);
		BattleDataHolder.battlePlayerIndex = -1;
		MonoSingleton<CameraManager>.instance.OcclusionOnlyCullingBuilding();
		BattleDataHolder.IsInBattle = false;
		SingletonExt<EventCenter>.Instance.ExitBattle.Dispatch();
		BattleDataHolder.battleModeFlag = BATTLE_TYPE.NONE;
		BattleDataHolder.MaxBattleRound = 0;
		// Rewards are shown after the mode is reset to NONE, so the PvP DP message branch, which
		// checks for P_vs_P, does not match at this point.
		ShowBattleReslut();
		BattleDataHolder.BattleIndex = -1;
		BattleDataHolder.forceQuitBattle = false;
		Manager<BattleRelpayManager>.Instance.rePlayBattle = false;
		Manager<BattleManager>.Instance.PlayerActionMagics.Clear();
		Manager<RoleManager>.Instance.ShowOrHideOnHookWindow(true);
		Manager<BattleRelpayManager>.Instance.CleanReplayData();
		Manager<PlayerManager>.Instance.playerEntity.SetHookMove();
		Manager<RoleManager>.Instance.SetOnHookAskedState();
		Manager<BountyOfferedManager>.Instance.ShowDoJoResult();
		Manager<BattleAutoSkillManager>.Instance.CleanConductData();
		Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.REFRESHMAINPLAYER);
		Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.REFRESHMAINPET);
	}

	/// <summary>
	/// Shows the collected PvE rewards as notifications and system chat messages, then plays the
	/// level-up or the normal sound. PvP results show a single DP line, for example "增加5DP,当前DP120"
	/// for m_Dp 5 and m_NowDp 120.
	/// </summary>
	void ShowBattleReslut()
	{
		if (m_BattleResultType == 0)
		{
			for (int i = 0; i < m_BattleTools.Count; i++)
			{
				Manager<NotifyManager>.Instance.Tip(m_BattleTools[i]);
				ChatMessageInfo chatMessageInfo = new ChatMessageInfo();
				chatMessageInfo.messagetype = 1;
				chatMessageInfo.tooltip = m_BattleTools[i];
				chatMessageInfo.talk = new Proto_SC_TalkEx();
				chatMessageInfo.talk.Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM;
				Manager<ChatManager>.Instance.AddMessage(chatMessageInfo);
			}
			m_BattleTools.Clear();
			if (m_AudioFlag)
			{
				Singleton<AudioUtil>.Instance.PlaySE(437);
			}
			else
			{
				Singleton<AudioUtil>.Instance.PlaySE(56);
			}
		}
		else if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.P_vs_P)
		{
			Manager<NotifyManager>.Instance.Tip((m_Dp > 0 ? "增加" : "扣除") + m_Dp.ToString() + "DP,当前DP" + m_NowDp.ToString());
		}
	}

	/// <summary>
	/// Waits for each living unit in turn to report IsInPosition; there is no time limit.
	/// </summary>
	private IEnumerator WaitIntoPositionActionEnd()
	{
		float enterTime = Time.time;
		foreach (BattleRole unit in BattleRoleContainer.BattleRoleDic.Values)
		{
			if (!unit.IsInPosition && !unit.IsDead)
			{
				yield return new WaitUntil(() => unit.IsInPosition);
			}
		}
	}

	/// <summary>
	/// Waits for units still playing death actions, but only until 3 seconds have passed since the
	/// wait began. Past that limit every unit's flag is cleared, so no stale wait carries into the
	/// next round.
	/// </summary>
	private IEnumerator WaitDeadActionEnd()
	{
		float exitTime = Time.time;
		if (BattleRoleContainer.BattleRoleDic.Count > 0)
		{
			foreach (BattleRole unit in BattleRoleContainer.BattleRoleDic.Values)
			{
				if (unit.NeedWaitDeadAction)
				{
					yield return new WaitUntil(() => !unit.NeedWaitDeadAction || Time.time - exitTime > 3);
				}
			}
		}
		if (Time.time - exitTime > 3 && BattleRoleContainer.BattleRoleDic.Count > 0)
		{
			foreach (var item in BattleRoleContainer.BattleRoleDic.Values)
			{
				item.NeedWaitDeadAction = false;
			}
		}
	}

	/// <summary>
	/// Waits for units that are disappearing, again capped at 3 seconds, and ends early if all
	/// units are removed.
	/// </summary>
	private IEnumerator WaitDisappearActionEnd()
	{
		if (BattleRoleContainer.BattleRoleDic.Count > 0)
		{
			float exitTime = Time.time;
			foreach (BattleRole unit in BattleRoleContainer.BattleRoleDic.Values)
			{
				if (unit.DisparingFlag == BattleRole.EnumDisappear.Disappear)
				{
					yield return new WaitUntil(() => BattleRoleContainer.BattleRoleDic.Count == 0 || unit.DisparingFlag != BattleRole.EnumDisappear.Disappear || Time.time - exitTime > 3);
				}
			}
		}
	}

	/// <summary>
	/// Lets death and disappear animations finish before the exit transition starts.
	/// </summary>
	private IEnumerator ExitBattleAfterDeadAction()
	{
		yield return WaitDeadActionEnd();
		yield return WaitDisappearActionEnd();
		yield return ExitBattle();
	}

	/// <summary>
	/// Disposes both timers; only the countdown field is set back to null.
	/// </summary>
	private void StopBattleLoop()
	{
		m_RoundCountdownAction?.Dispose();
		m_SingleRoundMonitorAction?.Dispose();
		m_RoundCountdownAction = null;
	}

	/// <summary>
	/// Unloads unused assets on every autoCleanCount-th call; with the value 10, the tenth battle
	/// entry unloads and the counter returns to 0.
	/// </summary>
	public static void CheckAutoClean()
	{
		s_CleanCheckCounter++;
		if (s_CleanCheckCounter >= autoCleanCount)
		{
			Resources.UnloadUnusedAssets();
			s_CleanCheckCounter = 0;
		}
	}

	/// <summary>
	/// Set by CancelAutoFight so that a countdown tick already in flight does nothing; the lock
	/// below keeps the check and the cancellation consistent.
	/// </summary>
	bool cancelAutoFight = false;
	System.IDisposable autoFightTimer = null;
	int autoFightWaitSeconds = 0;
	object lockAutoFight = new object();
	/// <summary>
	/// Starts auto fight for the acting account. Watch, replay and no-battle modes switch auto off
	/// instead. Any earlier timer is disposed, then the account acts at once or after a countdown
	/// that shows 3 and then dispatches 2, 1 and 0, acting on the 0 tick.
	/// </summary>
	void AutoFight()
	{
		if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.NONE || BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_OPERATION, false);
			return;
		}
		cancelAutoFight = false;
		autoFightTimer?.Dispose();
		if (nextAutoFightRole)
		{
			DoAutoFight();
		}
		else
		{
			autoFightWaitSeconds = 3;
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_COUNTDOWN_UI, autoFightWaitSeconds);
			autoFightTimer = Observable.Interval(System.TimeSpan.FromSeconds(1)).Subscribe(_ =>
			{
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_COUNTDOWN_UI, --autoFightWaitSeconds);
				if (autoFightWaitSeconds <= 0)
				{
					DoAutoFight();
				}
			});
		}
	}

	/// <summary>
	/// Fills whichever steps are still open for the acting account unless auto was cancelled, then
	/// disposes the timer. Accounts with MonthCardOpen use the configured auto-skill priorities;
	/// others use the saved battle config slots.
	/// </summary>
	void DoAutoFight()
	{
		lock (lockAutoFight)
		{
			if (!cancelAutoFight)
			{
				string uid = BattleDataHolder.CurrentAccount;
				PlayerData monthCardOpenFlag = PlayerDataHolder.GetPlayerFromUid(uid);
				if (monthCardOpenFlag.MonthCardOpen)
				{
					var autoSkillData = Manager<BattleAutoSkillManager>.Instance.GetSortedSkillDataByUid(uid, uid);
					bool hasAutoSkill = autoSkillData != null && autoSkillData.Count > 0;
					int autoFightSwitch = Manager<BattleAutoSkillManager>.Instance.GetAutoSkillSwitch(uid, 0);
					// Player step: a disabled menu gets "N". Otherwise the configured skills are
					// used when the switch is 1 and the list is non-empty, else config slot 0.
					if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))//玩家行动是否结束
					{
						if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_MENU_NON))//判断玩家是否受到影响无法行动
						{
							SendPlayerIdleCommand();
						}
						else
						{
							if (hasAutoSkill && autoFightSwitch == 1)
							{
								DoVipPlayerAutoFight(uid, autoSkillData);
							}
							else
							{
								AutoFight_PlayerAction();
							}
						}
						Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
					}
					if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PetActionEnd))//助战者行动是否结束
					{
						if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET_MENU_NON))//判断玩家是否受到影响无法行动
						{
							if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
							{
								CheckAndSendDefaultPetCommand();
							}
							else
							{
								// With no pet and a disabled pet menu, the player acts a second
								// time. The order is a normal attack on the focus-fire target,
								// then the first list entry with skill id 73 or 74 (built as
								// attack or defense data), then a plain attack.
								if ((autoFightSwitch == 1 && hasAutoSkill) && BattleRoleContainer.BattleRoleDic.TryGetValue(BattleDataHolder.battlePlayerIndex, out BattleRole role))
								{
									bool fightSucc = false;
									if (Manager<BattleAutoSkillManager>.Instance.focusFireIndex != -1 && BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleAutoSkillManager>.Instance.focusFireIndex, out BattleRole target))
									{
										bool melee = m_UnitSelector.CheckMelee();
										if (!target.IsDead && DoVipPlayerNormalAttack(target, role, melee))
										{
											fightSucc = true;
										}
									}
									if (!fightSucc)
									{
										foreach (var autoData in autoSkillData)
										{
											if (autoData.SkillId == 73 || autoData.SkillId == 74)
											{
												Proto_TechData techData = null;
												if (autoData.SkillId == 73)
												{
													techData = Manager<BattleAutoSkillManager>.Instance.NewAttckData();
												}
												else
												{
													techData = Manager<BattleAutoSkillManager>.Instance.NewDefenseData();
												}
												fightSucc = TryUseVipAutoSkill(autoData, techData, role);
												break;
											}
										}
										if (!fightSucc)
										{
											Proto_TechData data = Manager<BattleAutoSkillManager>.Instance.NewAttckData();
											Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL2, data);
											defaultPlayerAttack();
										}
									}
								}
								else
								{
									AutoFight_PlayerAction2();
								}
							}
						}
						else
						{
							// Pet auto skills apply only when the pet switch is 1, a battle pet is
							// set, the pet's useFlag is 1 and it has configured skills; otherwise
							// config-based pet actions run.
							bool autoPet = true;
							if (Manager<BattleAutoSkillManager>.Instance.GetAutoSkillSwitch(uid, 1) == 1)
							{
								PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(uid);
								short battlePetID = playerData.battlePetID;
								if (battlePetID > -1)
								{
									PetData data = PlayerDataHolder.GetPetDatasFromUid(uid)[battlePetID];
									if (data != null && data.useFlag == 1)
									{
										var autoSkillData_Pet = Manager<BattleAutoSkillManager>.Instance.GetSortedSkillDataByUid(uid, data.data.Uuid);
										if (autoSkillData_Pet != null && autoSkillData_Pet.Count > 0)
										{
											DoVipPetAutoFight(autoSkillData_Pet, data);
											autoPet = false;
										}
									}
								}
							}
							if (autoPet)
							{
								AutoFight_PetAction();
							}
						}
						Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
					}
				}
				else
				{
					if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))//玩家行动是否结束
					{
						if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PLAYER_MENU_NON))//判断玩家是否受到影响无法行动
						{
							SendPlayerIdleCommand();
						}
						else
						{
							AutoFight_PlayerAction();
						}
						Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PlayerActionEnd;
					}
					if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PetActionEnd))//助战者行动是否结束
					{
						if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET_MENU_NON))//判断玩家是否受到影响无法行动
						{
							if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.PET))
							{
								CheckAndSendDefaultPetCommand();
							}
							else
							{
								AutoFight_PlayerAction2();
							}
						}
						else
						{
							AutoFight_PetAction();
						}
						Manager<BattleManager>.Instance.FightProcessFlag |= FightProcessFlag.PetActionEnd;
					}
				}
			}
			autoFightTimer?.Dispose();
			autoFightTimer = null;
		}
	}

	void CancelAutoFight()
	{
		lock (lockAutoFight)
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_COUNTDOWN_UI, 0);
			autoFightTimer?.Dispose();
			autoFightTimer = null;
			cancelAutoFight = true;
		}
	}

	/// <summary>
	/// Auto player action from config slot 0: types 0 and 1 attack, 2 guards and 3 uses the
	/// configured skill and tech. Other types send nothing, though DoAutoFight still closes the
	/// step.
	/// </summary>
	void AutoFight_PlayerAction()
	{
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, false);
		if (!BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleManager>.Instance.PlayerIndex, out BattleRole role))
		{
			return;
		}
		if (role.IsDead)
		{
			return;
		}
		Proto_BattleConfig proto_BattleConfig = Manager<BattleManager>.Instance.PlayerAutoConfigs[BattleDataHolder.CurrentAccount].Config[0];
		switch (proto_BattleConfig.Type)
		{
			case 0:
			case 1:
				defaultPlayerAttack();
				break;
			case 2:
				Guard();
				break;
			case 3:
				SendPlayerCommand(proto_BattleConfig.Skillindex, proto_BattleConfig.Techindex);
				break;
		}
	}

	/// <summary>
	/// Same as AutoFight_PlayerAction but uses config slot 1, the second action of a petless
	/// player.
	/// </summary>
	void AutoFight_PlayerAction2()
	{
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_PLAYER_UI, false);
		if (!BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleManager>.Instance.PlayerIndex, out BattleRole role))
		{
			return;
		}
		if (role.IsDead)
		{
			return;
		}
		Proto_BattleConfig proto_BattleConfig = Manager<BattleManager>.Instance.PlayerAutoConfigs[BattleDataHolder.CurrentAccount].Config[1];
		switch (proto_BattleConfig.Type)
		{
			case 0:
			case 1:
				defaultPlayerAttack();
				break;
			case 2:
				Guard();
				break;
			case 3:
				SendPlayerCommand(proto_BattleConfig.Skillindex, proto_BattleConfig.Techindex);
				break;
		}
	}

	/// <summary>
	/// Attacks the given index, or lets the selector pick one in Default mode. The mask leaves out
	/// IN_FRIEND, so auto attacks never choose allies. Attack also closes the player step.
	/// </summary>
	void defaultPlayerAttack(int targetIndex = -1)
	{
		B_TARGET attackFlag = (B_TARGET) (B_TARGET.WHO | B_TARGET.IN_PET | B_TARGET.IN_ENEMY | B_TARGET.SORO);
		if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.WEAPON_DIRECT))
		{
			attackFlag |= B_TARGET.CHECK_WEAPON;
		}
		int index;
		if (targetIndex == -1)
		{
			index = m_UnitSelector.AutoSelect(attackFlag, BattleDataHolder.battlePlayerIndex, AutoSelectMode.Default);
		}
		else
		{
			index = targetIndex;
		}
		Attack(index);
	}

	/// <summary>
	/// Sends a player skill and returns true only when the skill went out; every other path sends a
	/// default attack and returns false. A tech is used only if its Fp is within m_PlayerMp. Skills
	/// 61 to 66, skill 180 with any tech except 9, and skill 1005 switch target selection to the
	/// lowest-HP mode.
	/// </summary>
	bool SendPlayerCommand(int skillindex, int techIndex, int targetindex = -1, AutoSelectMode mode = AutoSelectMode.Random)
	{
		MagicData magicData = PlayerDataHolder.GetMagicDatasFromUid(BattleDataHolder.CurrentAccount)[skillindex];
		//法术遗忘或CD中时发送默认攻击
		if (magicData.forgetInBatlle || magicData.isCD)
		{
			defaultPlayerAttack();
			return false;
		}

		if (magicData != null && magicData.techs[techIndex] != null && magicData.techs[techIndex].Fp <= m_PlayerMp)
		{
			//发送魔法技能类型 封印 回神 逃走
			if ((magicData.skillId >= 61 && magicData.skillId <= 66) || (magicData.skillId == 180 && techIndex != 9) || magicData.skillId == 1005)
			{
				mode = AutoSelectMode.LowHP;
			}
			int index;
			if (targetindex == -1)
			{
				index = m_UnitSelector.AutoSelect((B_TARGET) magicData.techs[techIndex].Target, BattleDataHolder.battlePlayerIndex, mode);
			}
			else
			{
				index = targetindex;
			}

			if (index == -1)
			{
				defaultPlayerAttack();
				return false;
			}

			// Target index -1 from AutoSelect means no valid target, which is handled above by
			// falling back to an attack.
			Manager<BattleManager>.Instance.SendBattleCommond($"S|{skillindex.ToString("X")}|{techIndex.ToString("X")}|{index.ToString("X")}");
			return true;
		}
		else
		{
			defaultPlayerAttack();
			return false;
		}
	}

	/// <summary>
	/// Hex target index: position 15 sends "H|F". Sending closes the player step.
	/// </summary>
	void Attack(int index)
	{
		Manager<BattleManager>.Instance.SendBattleCommond($"H|{index.ToString("X")}");
		EndPlayerAction();
	}

	/// <summary>
	/// Escape, guard and variant first end any open target selection, then send their one-letter
	/// command and close the player step.
	/// </summary>
	void Escape()
	{
		m_UnitSelector.EndSelect();
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ESCAPE_UI);
		Manager<BattleManager>.Instance.SendBattleCommond("E");
		EndPlayerAction();
	}

	void Guard()
	{
		m_UnitSelector.EndSelect();
		Manager<BattleManager>.Instance.SendBattleCommond("G");
		EndPlayerAction();
	}

	void Variant(int state)
	{
		m_UnitSelector.EndSelect();
		// The variant state is written in decimal, unlike the hex fields of the other commands.
		Manager<BattleManager>.Instance.SendBattleCommond($"R|{state}");
		EndPlayerAction();
	}

	void ChangePosition()
	{
		BattleDataHolder.skillUsed = true;
		Manager<BattleManager>.Instance.SendBattleCommond("P");
		EndPlayerAction();
	}

	/// <summary>
	/// Acts on a unit clicked directly, using the acting character's saved config slot: 0 for the
	/// first action, 1 for a petless second action. Types 0 to 2 attack the clicked unit, and type
	/// 3 casts the configured tech on it if the tech is usable and targetable, falling back to an
	/// attack. Other types, a front-row block or a failed skill send return without a command,
	/// leaving the step open.
	/// </summary>
	void PlayerActionWithOutSelect(int actionTimes, BattleRole targetRole)
	{
		if (!BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleManager>.Instance.PlayerIndex, out BattleRole role))
		{
			return;
		}
		if (role.IsDead)
		{
			return;
		}
		int index = BattleRoleContainer.AccountIndexDic[BattleDataHolder.CurrentAccount];
		if (Manager<BattleManager>.Instance.BattleChars.Count > 0)
		{
			for (int i = 0; i < Manager<BattleManager>.Instance.BattleChars.Count; i++)
			{
				Proto_BattleChar item = Manager<BattleManager>.Instance.BattleChars[i];
				if (item.Index == index)
				{
					if (item.Battleconfig.Count > 0)
					{
						// The config is found by matching BattleChars entries against this
						// account's battle index.
						Proto_BattleConfig proto_BattleConfig = item.Battleconfig[actionTimes];
						switch (proto_BattleConfig.Type)
						{
						default:
							return;
						case 0:
						case 1:
						case 2:
							defaultPlayerAttack(targetRole.Index);
							break;
						case 3:
						{
							Proto_TechData techData = PlayerDataHolder.GetMagicDatasFromUid(BattleDataHolder.CurrentAccount)[proto_BattleConfig.Skillindex].techs[proto_BattleConfig.Techindex];
							if (techData == null || !techData.Use)
							{
								defaultPlayerAttack(targetRole.Index);
								return;
							}
							B_TARGET target = (B_TARGET) techData.Target;
							bool melee = m_UnitSelector.CheckMelee();
							// A weapon-checked tech with a melee weapon cannot reach an enemy when
							// CheckFront reports living units in front of both sides.
							if (target.HasFlag(B_TARGET.CHECK_WEAPON) && melee && targetRole.Side != role.Side && CheckFront(role.Index, targetRole.Index))
							{
								return;
							}
							if (m_UnitSelector.CheckCanSelect(target, role, targetRole))
							{
								SelectTargetType selectType = m_UnitSelector.CaculateSelectedType(target);
								int selectIndex = m_UnitSelector.CaculateSelectedIndex(selectType, targetRole);
								if (!SendPlayerCommand(proto_BattleConfig.Skillindex, proto_BattleConfig.Techindex, selectIndex))
								{
									return;
								}
								Manager<BattleManager>.Instance.PlayerActionMagics[BattleDataHolder.CurrentAccount] = true;
								EndPlayerAction();
							}
							else
							{
								defaultPlayerAttack(targetRole.Index);
							}
							break;
						}
						}
					}
					else
					{
						defaultPlayerAttack(targetRole.Index);
					}
					break;
				}
			}
			return;
		}
		defaultPlayerAttack(targetRole.Index);
	}

	/// <summary>
	/// Returns true only when both indices have a units digit below 5 and living units stand at
	/// both index+5 positions. For example, role 2 and target 13 check positions 7 and 18, while
	/// role 7 never passes the first test.
	/// </summary>
	bool CheckFront(int roleIndex, int targetIndex)
	{
		BattleRole role;
		int frontNum = 0;
		if (roleIndex % 10 < 5 && targetIndex % 10 < 5)
		{
			int frontIndex = roleIndex + 5;
			if (BattleRoleContainer.BattleRoleDic.TryGetValue(frontIndex, out role))
			{
				if (!role.IsDead)
				{
					frontNum++; //玩家是前排且存活
				}
			}
			frontIndex = targetIndex + 5;
			if (BattleRoleContainer.BattleRoleDic.TryGetValue(frontIndex, out role))
			{
				if (!role.IsDead)
				{
					frontNum++; //目标是前排且存活
				}
			}
		}
		return frontNum == 2; //双方都有存活前排，返回true
	}

	/// <summary>
	/// Player auto-skill priority: the focus-fire target first, then guarding a requested unit,
	/// then the first entry in list order whose condition holds (73 and 74 as attack and defense
	/// data), and finally a plain attack.
	/// </summary>
	void DoVipPlayerAutoFight(string uid, List<Proto_AutoSkillInfo> autoSkillData)
	{
		bool usedSkill = false;
		if (Manager<BattleAutoSkillManager>.Instance.focusFireIndex != -1)
		{
			//处理优先攻击
			if (PlayerFocusFireAttack(autoSkillData, uid))
			{
				usedSkill = true;
			}
		}
		if (!usedSkill && Manager<BattleAutoSkillManager>.Instance.needGuardDict.Count > 0)
		{
			if (PlayerGuard(autoSkillData, uid))
			{
				usedSkill = true;
			}
		}
		if (!usedSkill)
		{
			//从上到下执行auto等级最高的技能
			for (int i = 0; i < autoSkillData.Count; i++)
			{
				Proto_AutoSkillInfo autoInfo = autoSkillData[i];
				Proto_TechData tech = null;
				if (autoInfo.SkillId == 74)
				{
					tech = Manager<BattleAutoSkillManager>.Instance.NewDefenseData();
				}
				else if (autoInfo.SkillId == 73)
				{
					tech = Manager<BattleAutoSkillManager>.Instance.NewAttckData();
				}
				else
				{
					tech = TryGetUseTechData(autoInfo, uid);
				}
				if (tech != null && BattleRoleContainer.BattleRoleDic.TryGetValue(BattleDataHolder.battlePlayerIndex, out var self))
				{
					if (TryUseVipAutoSkill(autoInfo, tech, self))
					{
						usedSkill = true;
						break;
					}
				}
			}
		}
		if (!usedSkill)
		{
			//啥条件都不满足就普攻
			Proto_TechData tech = Manager<BattleAutoSkillManager>.Instance.NewAttckData();
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL1, tech);
			defaultPlayerAttack();
		}
	}

	/// <summary>
	/// Returns the tech at UseLevel for an auto entry, or null if it is not usable. UseLevel is
	/// 1-based, so 3 reads techs[2]. The magic must be in use, match the skill id, not be forgotten
	/// or cooling down, and the tech must be usable, flagged and affordable with the current MP.
	/// </summary>
	Proto_TechData TryGetUseTechData(Proto_AutoSkillInfo autoInfo, string uid)
	{
		if (autoInfo.UseLevel < 1)
		{
			return null;
		}
		Dictionary<int, MagicData> magicData = PlayerDataHolder.GetMagicDatasFromUid(uid);
		MagicData skillMagicData = magicData[autoInfo.SkillIndex];
		if (skillMagicData != null && skillMagicData.useFlag == 1 && skillMagicData.skillId == autoInfo.SkillId && !skillMagicData.forgetInBatlle && !skillMagicData.isCD)
		{
			Proto_TechData tech = skillMagicData.techs[autoInfo.UseLevel - 1];
			if (tech != null && tech.Use && BattleDataHolder.PlayerMp >= tech.Fp && tech.Flg)
			{
				return tech;
			}
		}
		return null;
	}

	/// <summary>
	/// Checks one auto-skill entry against its configured AutoSkillType and sends it if the
	/// condition holds, for the player or a pet. For types 2 to 4, a player index below 10 scans
	/// enemy places 10 to 19, otherwise 0 to 9, through placeToIndex. For types 6 to 14, the scan
	/// covers the actor's own half. Types 8 to 10 and 12 to 14 use raw indices. Unlisted types
	/// always fire.
	/// </summary>
	bool TryUseVipAutoSkill(Proto_AutoSkillInfo autoInfo, Proto_TechData tech, BattleRole selfRole)
	{
		bool hasUsedSkill = false;
		var skillData = Manager<cfg.ConfigManager>.Instance.GetTbSkillConfig().Get(tech.SkillId);
		int type = skillData.AutoSkillType;
		int targetIndex = 0;
		bool isSelfPlayer = selfRole.RoleData.IsPlayer;
		if (type == 2)
		{
			//敌人大于X人 且范围全体
			int enemyNum = 0;
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 10;
			}
			else
			{
				targetIndex = 0;
			}
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = BattleRole.placeToIndex[i];
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var target))
				{
					if (!target.IsDead)
					{
						enemyNum++;
						// Fires as soon as the count of living enemies reaches UseCondition1; with
						// 3, it fires on the third living enemy found.
						if (enemyNum >= autoInfo.UseCondition1)
						{
							if (isSelfPlayer)
							{
								SendPlayerVipAutoSkill((B_TARGET) tech.Target, null, autoInfo.SkillIndex, tech, selfRole.Index);
							}
							else
							{
								SendPetVipAutoCommand(tech, selfRole.Index);
							}
							hasUsedSkill = true;
							break;
						}
					}
				}
			}
		}
		else if (type == 3)
		{
			//敌人大于X人 且范围单体 技能未被行动
			int enemyNum = 0;
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 10;
			}
			else
			{
				targetIndex = 0;
			}
			List<BattleRole> toSelectUnit = new List<BattleRole>();
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = BattleRole.placeToIndex[i];
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var target))
				{
					if (!target.IsDead)
					{
						enemyNum++;
						toSelectUnit.Add(target);
					}
				}
			}
			if (enemyNum >= autoInfo.UseCondition1)
			{
				B_TARGET bt = (B_TARGET) tech.Target;
				bool melee = m_UnitSelector.CheckMelee();
				foreach (var target in toSelectUnit)
				{
					// Only enemies without an abnormal state are targeted, in scan order; a melee
					// player skips enemies blocked by front rows.
					if (!target.RoleData.IsAbnormal)
					{
						if (m_UnitSelector.CheckCanSelect(bt, selfRole, target))
						{
							if (isSelfPlayer)
							{
								//处理前排
								if (bt.HasFlag(B_TARGET.CHECK_WEAPON) && melee && CheckFront(selfRole.Index, target.Index))
								{
									continue;
								}
								SendPlayerVipAutoSkill(bt, target, autoInfo.SkillIndex, tech, selfRole.Index);
							}
							else
							{
								SendPetVipAutoCommand(tech, selfRole.Index, target);
							}

							hasUsedSkill = true;
							break;
						}
					}
				}
			}
		}
		else if (type == 4)
		{
			//想要对蓝量大于X%的目标使用 取最大蓝量 相同取枚举
			float needHPOver = autoInfo.UseCondition1;
			int currHP = 0;
			BattleRole target = null;
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 10;
			}
			else
			{
				targetIndex = 0;
			}
			B_TARGET bt = (B_TARGET) tech.Target;
			bool melee = m_UnitSelector.CheckMelee();
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = BattleRole.placeToIndex[i];
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var unit))
				{
					// Picks the targetable enemy with the most MP whose MP percent is at least
					// UseCondition1. For example, 40 of 100 MP is 40% and passes a condition of
					// 30. The strict greater-than keeps the earlier unit on ties.
					if (!unit.IsDead && unit.RoleData.Char.Mp > currHP && (float) unit.RoleData.Char.Mp / (float) unit.RoleData.Char.MaxMp * 100f >= needHPOver && m_UnitSelector.CheckCanSelect(bt, selfRole, unit))
					{
						if (isSelfPlayer && bt.HasFlag(B_TARGET.CHECK_WEAPON) && melee && CheckFront(selfRole.Index, unit.Index))
						{
							continue;
						}
						currHP = unit.RoleData.Char.Mp;
						target = unit;
					}
				}
			}
			if (target != null)
			{
				if (isSelfPlayer)
				{
					SendPlayerVipAutoSkill(bt, target, autoInfo.SkillIndex, tech, selfRole.Index);
				}
				else
				{
					SendPetVipAutoCommand(tech, selfRole.Index, target);
				}

				hasUsedSkill = true;
			}
		}
		else if (type == 5)
		{
			//自身生命值低于=X%时
			float hpLowThan = autoInfo.UseCondition1;
			// Self HP percent at or below the condition. For example, 150 of 500 is 30% and passes
			// 30. For the player, skill 74 is sent as a plain guard "G".
			if ((float) selfRole.RoleData.Char.Hp / (float) selfRole.RoleData.Char.MaxHp * 100f <= hpLowThan)
			{
				if (isSelfPlayer)
				{
					if (tech.SkillId == 74)
					{
						Manager<BattleManager>.Instance.OnEvent.Dispatch(Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd) ? BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL2 : BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL1, tech);
						Manager<BattleManager>.Instance.SendBattleCommond("G");
					}
					else
					{
						SendPlayerVipAutoSkill((B_TARGET) tech.Target, null, autoInfo.SkillIndex, tech, selfRole.Index);
					}
				}
				else
				{
					SendPetVipAutoCommand(tech, selfRole.Index);
				}

				hasUsedSkill = true;
			}
		}
		else if (type == 6)
		{
			//队伍总生命值低于X%
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 0;
			}
			else
			{
				targetIndex = 10;
			}
			int lowerTeamHPOver = autoInfo.UseCondition1;
			int curHp = 0;
			int maxHp = 0;
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = BattleRole.placeToIndex[i];
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var unit))
				{
					if (!unit.IsDead)
					{
						curHp += unit.RoleData.Char.Hp;
						maxHp += unit.RoleData.Char.MaxHp;
					}
				}
			}
			// Team HP ratio over living allies: 300 of 1000 is 30%, which passes a condition of
			// 40. With no living allies this divides 0 by 0, giving NaN in float, which fails the
			// comparison.
			if ((float) curHp / (float) maxHp * 100f <= lowerTeamHPOver)
			{
				if (isSelfPlayer)
				{
					SendPlayerVipAutoSkill((B_TARGET) tech.Target, null, autoInfo.SkillIndex, tech, selfRole.Index, AutoSelectMode.LowHP);
				}
				else
				{
					SendPetVipAutoCommand(tech, selfRole.Index, null, AutoSelectMode.LowHP);
				}

				hasUsedSkill = true;
			}
		}
		else if (type == 7)
		{
			//队伍总生命值低于X% 优先对生命值最低的目标使用 单体
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 0;
			}
			else
			{
				targetIndex = 10;
			}
			int lowerTeamHPOver = autoInfo.UseCondition1;
			List<BattleRole> sortedUnit = new List<BattleRole>();
			int curHp = 0;
			int maxHp = 0;
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = BattleRole.placeToIndex[i];
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var unit))
				{
					if (!unit.IsDead)
					{
						curHp += unit.RoleData.Char.Hp;
						maxHp += unit.RoleData.Char.MaxHp;
						sortedUnit.Add(unit);
					}
				}
			}
			if ((float) curHp / (float) maxHp * 100f <= lowerTeamHPOver)
			{
				B_TARGET bt = (B_TARGET) tech.Target;
				// Allies are tried from lowest absolute HP upward, skipping those with RCV_UP or
				// already marked for recovery.
				sortedUnit.Sort((BattleRole x, BattleRole y) =>
				{
					return x.RoleData.Char.Hp.CompareTo(y.RoleData.Char.Hp);
				});
				foreach (var unit in sortedUnit)
				{
					if (!unit.RoleData.status.HasFlag(BC_FLAG.RCV_UP) && !unit.beUsedSkill.HasFlag(BeUsedSkillFlg.Recover) && m_UnitSelector.CheckCanSelect(bt, selfRole, unit))
					{
						if (isSelfPlayer)
						{
							SendPlayerVipAutoSkill(bt, unit, autoInfo.SkillIndex, tech, selfRole.Index);
						}
						else
						{
							SendPetVipAutoCommand(tech, selfRole.Index, unit);
						}

						// The mark makes later auto decisions skip this unit for recovery.
						unit.beUsedSkill |= BeUsedSkillFlg.Recover;
						hasUsedSkill = true;
						break;
					}
				}
			}
		}
		else if (type == 8)
		{
			//任意一个单位的生命值低于X% 并满足施法条件，优先选择生命值比例最低的 同等优先枚举
			float hpHigherThan = autoInfo.UseCondition1;
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 0;
			}
			else
			{
				targetIndex = 10;
			}
			B_TARGET bt = (B_TARGET) tech.Target;
			BattleRole selectTarget = null;
			// Starting at 100 means a unit needs strictly less than 100% HP to be chosen, and the
			// strict less-than keeps the earliest index on ties.
			float currHPPercent = 100f;
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = i;
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var item))
				{
					if (!item.IsDead && !item.beUsedSkill.HasFlag(BeUsedSkillFlg.AddHp))
					{
						BattleRoleData battleData = item.RoleData;
						float selectItemHPPercent = (float) battleData.Char.Hp / (float) battleData.Char.MaxHp * 100f;
						if (selectItemHPPercent <= hpHigherThan && selectItemHPPercent < currHPPercent && m_UnitSelector.CheckCanSelect(bt, selfRole, item))
						{
							selectTarget = item;
							currHPPercent = selectItemHPPercent;
						}
					}
				}
			}
			if (selectTarget != null)
			{
				if (isSelfPlayer)
				{
					SendPlayerVipAutoSkill(bt, selectTarget, autoInfo.SkillIndex, tech, selfRole.Index);
				}
				else
				{
					SendPetVipAutoCommand(tech, selfRole.Index, selectTarget);
				}

				selectTarget.beUsedSkill |= BeUsedSkillFlg.AddHp;
				hasUsedSkill = true;
			}
		}
		else if (type == 9)
		{
			//单位生命值低于X%且满足施法条件，任意一个单位，按枚举顺序
			float hpLowerThan = autoInfo.UseCondition1;
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 0;
			}
			else
			{
				targetIndex = 10;
			}
			B_TARGET bt = (B_TARGET) tech.Target;
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = i;
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var unit))
				{
					if (!unit.IsDead && !unit.beUsedSkill.HasFlag(BeUsedSkillFlg.Recover))
					{
						BattleRoleData battleData = unit.RoleData;
						// The first ally in index order that is at or below the HP condition,
						// lacks RCV_UP and is not yet marked for recovery.
						if (!battleData.status.HasFlag(BC_FLAG.RCV_UP) && ((float) battleData.Char.Hp / (float) battleData.Char.MaxHp * 100f <= hpLowerThan) && m_UnitSelector.CheckCanSelect(bt, selfRole, unit))
						{
							if (isSelfPlayer)
							{
								SendPlayerVipAutoSkill(bt, unit, autoInfo.SkillIndex, tech, selfRole.Index);
							}
							else
							{
								SendPetVipAutoCommand(tech, selfRole.Index, unit);
							}

							unit.beUsedSkill |= BeUsedSkillFlg.Recover;
							hasUsedSkill = true;
							break;
						}
					}
				}
			}
		}
		else if (type == 10)
		{
			//单位生命值低于X%且未被守护 按枚举
			float hpLowerThan = autoInfo.UseCondition1;
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 0;
			}
			else
			{
				targetIndex = 10;
			}
			B_TARGET bt = (B_TARGET) tech.Target;
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = i;
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var unit))
				{
					// Guard marks work the same way as recovery marks, so two actors do not guard
					// the same unit.
					if (!unit.IsDead && !unit.beUsedSkill.HasFlag(BeUsedSkillFlg.Guard))
					{
						BattleRoleData battleData = unit.RoleData;
						if ((float) battleData.Char.Hp / (float) battleData.Char.MaxHp * 100f <= hpLowerThan && m_UnitSelector.CheckCanSelect(bt, selfRole, unit))
						{
							if (isSelfPlayer)
							{
								SendPlayerVipAutoSkill(bt, unit, autoInfo.SkillIndex, tech, selfRole.Index);
							}
							else
							{
								SendPetVipAutoCommand(tech, selfRole.Index, unit);
							}

							unit.beUsedSkill |= BeUsedSkillFlg.Guard;
							hasUsedSkill = true;
							break;
						}
					}
				}
			}
		}
		else if (type == 11)
		{
			//当前没有任何气候属性
			if (!m_PropertyIndex.HasFlag(BC_FIELD_FLAG.EARTH) && !m_PropertyIndex.HasFlag(BC_FIELD_FLAG.WATER) && !m_PropertyIndex.HasFlag(BC_FIELD_FLAG.WIND) && !m_PropertyIndex.HasFlag(BC_FIELD_FLAG.FIRE))
			{
				if (isSelfPlayer)
				{
					SendPlayerVipAutoSkill((B_TARGET) tech.Target, null, autoInfo.SkillIndex, tech, selfRole.Index);
				}
				else
				{
					SendPetVipAutoCommand(tech, selfRole.Index);
				}

				hasUsedSkill = true;
			}
		}
		else if (type == 12)
		{
			//有单位异常状态
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 0;
			}
			else
			{
				targetIndex = 10;
			}
			B_TARGET bt = (B_TARGET) tech.Target;
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = i;
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var unit))
				{
					if (!unit.IsDead && unit.RoleData.IsAbnormal && !unit.beUsedSkill.HasFlag(BeUsedSkillFlg.Clean) && m_UnitSelector.CheckCanSelect(bt, selfRole, unit))
					{
						if (isSelfPlayer)
						{
							SendPlayerVipAutoSkill(bt, unit, autoInfo.SkillIndex, tech, selfRole.Index);
						}
						else
						{
							SendPetVipAutoCommand(tech, selfRole.Index, unit);
						}

						unit.beUsedSkill |= BeUsedSkillFlg.Clean;
						hasUsedSkill = true;
						break;
					}
				}
			}
		}
		else if (type == 13)
		{
			//有人死亡
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 0;
			}
			else
			{
				targetIndex = 10;
			}
			B_TARGET bt = (B_TARGET) tech.Target;
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = i;
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var unit))
				{
					// Targets the first dead ally not yet marked for revival.
					if (unit.IsDead && !unit.beUsedSkill.HasFlag(BeUsedSkillFlg.Relive) && m_UnitSelector.CheckCanSelect(bt, selfRole, unit))
					{
						if (isSelfPlayer)
						{
							SendPlayerVipAutoSkill(bt, unit, autoInfo.SkillIndex, tech, selfRole.Index);
						}
						else
						{
							SendPetVipAutoCommand(tech, selfRole.Index, unit);
						}

						unit.beUsedSkill |= BeUsedSkillFlg.Relive;
						hasUsedSkill = true;
						break;
					}
				}
			}
		}
		else if (type == 14)
		{
			//己方单位生命值低于X%时
			float hpLowerThan = autoInfo.UseCondition1;
			if (BattleDataHolder.battlePlayerIndex < 10)
			{
				targetIndex = 0;
			}
			else
			{
				targetIndex = 10;
			}
			B_TARGET bt = (B_TARGET) tech.Target;
			for (int i = targetIndex; i < targetIndex + 10; i++)
			{
				int index = i;
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out var unit))
				{
					if (!unit.IsDead)
					{
						bool buffCondition = false;
						if (((float) unit.RoleData.Char.Hp / (float) unit.RoleData.Char.MaxHp * 100f) <= hpLowerThan)
						{
							// Buff skills 55 to 60 fire only on an ally that is at or below the HP
							// condition and lacks that skill's status. Any other skill id leaves
							// buffCondition false, so the type never fires.
							switch (tech.SkillId)
							{
							case 55:
								buffCondition = !unit.RoleData.status.HasFlag(BC_FLAG.ATTACK_REBOUND); //物理返击不能无
								break;
							case 56:
								buffCondition = !unit.RoleData.status.HasFlag(BC_FLAG.MAGIC_REBOUND); //术法返击不能无
								break;
							case 57:
								buffCondition = !unit.RoleData.status.HasFlag(BC_FLAG.ATTACK_ABSORB); //物理吸收不能无
								break;
							case 58:
								buffCondition = !unit.RoleData.status.HasFlag(BC_FLAG.MAGIC_ABSORB); //术法吸收不能无
								break;
							case 59:
								buffCondition = !unit.RoleData.status.HasFlag(BC_FLAG.ATTACK_INVALID); //物理无效不能无
								break;
							case 60:
								buffCondition = !unit.RoleData.status.HasFlag(BC_FLAG.MAGIC_INVALID); //术法无效不能无
								break;
							}
						}
						if (buffCondition && m_UnitSelector.CheckCanSelect(bt, selfRole, unit))
						{
							if (isSelfPlayer)
							{
								SendPlayerVipAutoSkill(bt, unit, autoInfo.SkillIndex, tech, selfRole.Index);
							}
							else
							{
								SendPetVipAutoCommand(tech, selfRole.Index, unit);
							}

							hasUsedSkill = true;
							break;
						}
					}
				}
			}
		}
		else
		{
			// Fallback for unlisted types: skill 73 becomes a normal attack for the player, and
			// any other skill is cast with an automatic target.
			if (tech.SkillId == 73)
			{
				if (isSelfPlayer)
				{
					BATTLE_TYPE_EVENT func = Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd) ? BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL2 : BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL1;
					Manager<BattleManager>.Instance.OnEvent.Dispatch(func, tech);
					defaultPlayerAttack();
				}
				else
				{
					SendPetVipAutoCommand(tech, selfRole.Index);
				}
			}
			else
			{
				if (isSelfPlayer)
				{
					SendPlayerVipAutoSkill((B_TARGET) tech.Target, null, autoInfo.SkillIndex, tech, selfRole.Index);
				}
				else
				{
					SendPetVipAutoCommand(tech, selfRole.Index);
				}
			}
			hasUsedSkill = true;
		}
		return hasUsedSkill;
	}

	/// <summary>
	/// Sends a player skill on the given unit, or on an automatically chosen one when targetRole is
	/// null. If no target resolves (-1), it falls back to a plain attack.
	/// </summary>
	void SendPlayerVipAutoSkill(B_TARGET target, BattleRole targetRole, int skillIndex, Proto_TechData tech, int selfIndex, AutoSelectMode mode = AutoSelectMode.Default)
	{
		SelectTargetType selectType = m_UnitSelector.CaculateSelectedType(target);
		int selectIndex;
		if (targetRole == null)
		{
			selectIndex = m_UnitSelector.AutoSelect(target, selfIndex, mode);
		}
		else
		{
			selectIndex = m_UnitSelector.CaculateSelectedIndex(selectType, targetRole);
		}
		//没有指定技能目标
		if (selectIndex == -1)
		{
			defaultPlayerAttack();
			return;
		}
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL1, tech);
		string message = $"S|{skillIndex.ToString("X")}|{tech.Index.ToString("X")}|{selectIndex.ToString("X")}";
		Manager<BattleManager>.Instance.SendBattleCommond(message);
	}

	/// <summary>
	/// Tries the focus-fire target with the entries marked SingleAttack == 1, in list order. Entry
	/// 73 is tried as a normal attack; other entries must pass TryGetUseTechData, the front-row
	/// check and the selector's target check.
	/// </summary>
	bool PlayerFocusFireAttack(List<Proto_AutoSkillInfo> autoSkillData, string uid)
	{
		bool usedSkill = false;
		if (BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleAutoSkillManager>.Instance.focusFireIndex, out BattleRole target))
		{
			if (target.IsDead)
			{
				return usedSkill;
			}
			if (BattleRoleContainer.BattleRoleDic.TryGetValue(BattleDataHolder.battlePlayerIndex, out BattleRole role))
			{
				TbSkillConfig tbSkillConfig = Manager<cfg.ConfigManager>.Instance.GetTbSkillConfig();
				bool melee = m_UnitSelector.CheckMelee();
				for (int i = 0; i < autoSkillData.Count; i++)
				{
					Proto_AutoSkillInfo autoInfo = autoSkillData[i];
					if (tbSkillConfig.Get(autoInfo.SkillId).SingleAttack == 1)
					{
						if (autoInfo.SkillId == 73)
						{
							if (DoVipPlayerNormalAttack(target, role, melee))
							{
								usedSkill = true;
								break;
							}else
							{
								continue;
							}
						}
						
						Proto_TechData tech = TryGetUseTechData(autoInfo, uid);//检测英雄技能是否符合条件
						if (tech != null)
						{
							B_TARGET techTarget = (B_TARGET)tech.Target;
							if (techTarget.HasFlag(B_TARGET.CHECK_WEAPON) && melee && CheckFront(role.Index, target.Index))
							{
								continue;
							}
							if (m_UnitSelector.CheckCanSelect(techTarget, role, target))
							{
								SendPlayerVipAutoSkill(techTarget, target, autoInfo.SkillIndex, tech, role.Index);
								usedSkill = true;
								break;
							}
						}
					}
				}
			}
		}
		return usedSkill;
	}

	/// <summary>
	/// Normal attack on one chosen unit; returns false, sending nothing, when front rows block a
	/// weapon-checked melee attack or the unit cannot be selected.
	/// </summary>
	bool DoVipPlayerNormalAttack(BattleRole targetRole, BattleRole playerRole, bool melee)
	{
		//攻击
		Manager<BattleAutoSkillManager>.Instance.NewAttckData();
		B_TARGET attackFlag = (B_TARGET) (B_TARGET.WHO | B_TARGET.IN_PET | B_TARGET.IN_ENEMY | B_TARGET.SORO);
		if (BattleDataHolder.BPFlag.HasFlag(BP_FLAG.WEAPON_DIRECT))
		{
			attackFlag |= B_TARGET.CHECK_WEAPON;
		}
		if (attackFlag.HasFlag(B_TARGET.CHECK_WEAPON) && melee && CheckFront(playerRole.Index, targetRole.Index))
		{
			return false;
		}
		if (m_UnitSelector.CheckCanSelect(attackFlag, playerRole, targetRole))
		{
			Manager<BattleManager>.Instance.SendBattleCommond($"H|{targetRole.Index.ToString("X")}");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Uses the entry with skill id 7 to guard the first living, unmarked unit in needGuardDict
	/// that is not the player and can be targeted; returns false if any of these is missing.
	/// </summary>
	bool PlayerGuard(List<Proto_AutoSkillInfo> autoSkillData, string uid)
	{
		Dictionary<int, int> needGuardDict = Manager<BattleAutoSkillManager>.Instance.needGuardDict;
		if (needGuardDict.Count <= 0)
		{
			return false;
		}
		if (BattleRoleContainer.BattleRoleDic.TryGetValue(BattleDataHolder.battlePlayerIndex, out BattleRole role))
		{
			Proto_AutoSkillInfo guardSkillInfo = null;
			Proto_TechData tech = null;
			for (int i = 0; i < autoSkillData.Count; i++)
			{
				if (autoSkillData[i].SkillId == 7)
				{
					guardSkillInfo = autoSkillData[i];
					break;
				}
			}
			if (guardSkillInfo == null)
			{
				return false;
			}
			//若护卫技能不可用，则放弃处理
			tech = TryGetUseTechData(guardSkillInfo, uid);
			if (tech == null || !tech.Use)
			{
				return false;
			}

			//再次检测不能护卫自己，若护卫技能能选中自身，则过滤自身
			bool used = false;
			foreach (var item in needGuardDict)
			{
				if (BattleRoleContainer.BattleRoleDic.TryGetValue(item.Key, out BattleRole target))
				{
					if (target.Index != role.Index)
					{
						if (!target.IsDead && !target.beUsedSkill.HasFlag(BeUsedSkillFlg.Guard))
						{
							B_TARGET bt = (B_TARGET) tech.Target;
							if (m_UnitSelector.CheckCanSelect(bt, role, target))
							{
								SendPlayerVipAutoSkill(bt, target, guardSkillInfo.SkillIndex, tech, role.Index);
								target.beUsedSkill |= BeUsedSkillFlg.Guard;
								used = true;
								break;
							}
						}
					}
				}
			}

			return used;
		}
		return false;
	}

	/// <summary>
	/// A pet that exists but is dead sends nothing; with no pet unit at all, SendPetCommand still
	/// runs and sends the fallback.
	/// </summary>
	void AutoFight_PetAction()
	{
		BattleRole petUnit = GetPetUnit();
		if (petUnit != null && petUnit.IsDead)
		{
			return;
		}
		SendPetCommand();
	}

	/// <summary>
	/// Sends the pet step from the pet's saved auto config, which is only read once the player step
	/// is done. A tech index outside 0 to 9 is reset to 0. If MP is short, the skill with id 73 is
	/// used with index 0. With no command sent, it falls back to "N" while the player step is open,
	/// else "W|FF|FF".
	/// </summary>
	void SendPetCommand(int index = -1)
	{
		BattleRole petUnit = GetPetUnit();
		bool haveCommanded = false;
		short battlePetIndex = PlayerDataHolder.GetPlayerFromUid(BattleDataHolder.CurrentAccount).battlePetID;
		if (battlePetIndex > -1)
		{
			Proto_BattleConfig proto_BattleConfig = null;
			if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
			{
				proto_BattleConfig = Manager<BattleManager>.Instance.GetAutoConfig(BattleDataHolder.CurrentAccount, 1, battlePetIndex);
			}
			if (proto_BattleConfig != null)
			{
				switch (proto_BattleConfig.Type)
				{
				case 0:
				case 1:
				case 2:
				case 3:
					PetData petData = PlayerDataHolder.GetPetDatasFromUid(BattleDataHolder.CurrentAccount)[(int)battlePetIndex];
					if (petData != null && petData.useFlag == 1)
					{
						if (proto_BattleConfig.Techindex < 0 || proto_BattleConfig.Techindex >= 10)
						{
							proto_BattleConfig.Techindex = 0;
						}
						Proto_TechData data = petData.data.PetSkills[proto_BattleConfig.Techindex];
						Proto_TechData usedData = data;
						bool magicEnough = data.Fp <= petData.data.Mp;
						int usedIndex = proto_BattleConfig.Techindex;
						if (!magicEnough)//法力不足则寻找普通攻击
						{
							for (int k = 0; k < petData.data.PetSkills.Count; k++)
							{
								if (petData.data.PetSkills[k].SkillId == 73)
								{
									usedData = petData.data.PetSkills[k];
									usedIndex = 0;
									Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTO_CHANGE_ATTACK, usedData);
									break;
								}
							}
						}
						if (usedData != null && usedData.Use)
						{
							int index2;
							if (index == -1)
							{
								// Without a pet unit on the field, target selection is done from
								// the player's position.
								int unitIndex = ((petUnit == null) ? BattleDataHolder.battlePlayerIndex : petUnit.Index);
								AutoSelectMode mode = AutoSelectMode.Default;
								//发送魔法技能类型 封印 回神 逃走
								if (usedData.SkillId >= 61 && usedData.SkillId <= 66)
								{
									mode = AutoSelectMode.LowHP;
								}
								index2 = m_UnitSelector.AutoSelect((B_TARGET) usedData.Target, unitIndex, mode);
							}
							else
							{
								index2 = index;
							}
							string message2 = $"W|{usedIndex.ToString("X")}|{index2.ToString("X")}";
							Manager<BattleManager>.Instance.SendBattleCommond(message2);
							haveCommanded = true;
						}
					}
					break;
				}
			}
		}
		if (!haveCommanded)
		{
			if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
			{
				SendPlayerIdleCommand();
			}
			else
			{
				Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
			}
		}
	}

	/// <summary>
	/// Acts for the pet on a clicked unit. It uses the pet's first saved config, falling back to
	/// the skill with id 73 when MP is short or the unit cannot be targeted. The pet command is
	/// sent only if the chosen tech can target the clicked unit; otherwise the fallback command is
	/// sent. The pet step is then closed.
	/// </summary>
	void PetActionWithOutSelect(BattleRole targetRole)
	{
		int petUnitIndex = Manager<BattleManager>.Instance.GetBattlePetIndex(false);
		if (!BattleRoleContainer.BattleRoleDic.TryGetValue(petUnitIndex, out BattleRole petUnit))
		{
			return;
		}
		if (petUnit.IsDead)
		{
			return;
		}
		Proto_TechData techData = null;
		int sendIndex = -1;
		short battlePetIndex = PlayerDataHolder.GetPlayerFromUid(BattleDataHolder.CurrentAccount).battlePetID;
		PetData petData = PlayerDataHolder.GetPetDatasFromUid(BattleDataHolder.CurrentAccount)[(int)battlePetIndex];
		Proto_BattleChar battleCharData = petUnit.RoleData.Char;
		bool needDefault = false;
		if (battleCharData != null)
		{
			if (battleCharData.Battleconfig.Count > 0)
			{
				Proto_BattleConfig proto_BattleConfig = null;
				if (Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
				{
					proto_BattleConfig = battleCharData.Battleconfig[0];
				}
				switch (proto_BattleConfig.Type)
				{
				case 0:
				case 1:
				case 2:
				case 3:
					if (petData != null && petData.useFlag == 1)
					{
						if (proto_BattleConfig.Techindex < 0 || proto_BattleConfig.Techindex >= 10)
						{
							proto_BattleConfig.Techindex = 0;
						}
						techData = petData.data.PetSkills[proto_BattleConfig.Techindex];
						bool magicEnough = techData.Fp <= petData.data.Mp;
						B_TARGET target = (B_TARGET) techData.Target;
						bool canSelect = m_UnitSelector.CheckCanSelect(target, petUnit, targetRole);
						sendIndex = proto_BattleConfig.Techindex;
						if (!magicEnough || !canSelect)
						{
							needDefault = true;
						}
					}
					break;
				}
			}
			else
			{
				needDefault = true;
			}
		}
		else
		{
			needDefault = true;
		}
		if (needDefault)
		{
			for (int i = 0; i < petData.data.PetSkills.Count; i++)
			{
				if (petData.data.PetSkills[i].SkillId == 73)
				{
					techData = petData.data.PetSkills[i];
					sendIndex = 0;
					break;
				}
			}
		}
		bool actioned = true;
		if (techData != null && techData.Use)
		{
			B_TARGET target2 = (B_TARGET) techData.Target;
			SelectTargetType selectType2 = m_UnitSelector.CaculateSelectedType(target2);
			if (m_UnitSelector.CheckCanSelect(target2, petUnit, targetRole))
			{
				int selectIndex2 = m_UnitSelector.CaculateSelectedIndex(selectType2, targetRole);
				string message = $"W|{sendIndex.ToString("X")}|{selectIndex2.ToString("X")}";
				Manager<BattleManager>.Instance.SendBattleCommond(message);
				actioned = false;
			}
		}
		if (actioned)
		{
			if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
			{
				SendPlayerIdleCommand();
			}
			else
			{
				Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
			}
		}
		EndPetAction();
	}

	/// <summary>
	/// Pet auto-skill priority: the first single-target skill it can afford on the focus-fire
	/// target, then a guard skill for a requested unit, then the first entry whose
	/// TryUseVipAutoSkill condition holds. If none applies, the pet default or "N" is sent.
	/// </summary>
	void DoVipPetAutoFight(List<Proto_AutoSkillInfo> autoSkillData, PetData petData)
	{
		BattleRole petUnit = GetPetUnit();
		bool usedSkill = false;
		if (petUnit != null)
		{
			//优先攻击 普通攻击
			if (BattleRoleContainer.BattleRoleDic.TryGetValue(Manager<BattleAutoSkillManager>.Instance.focusFireIndex, out BattleRole target))
			{
				TbSkillConfig tbSkillConfig = Manager<cfg.ConfigManager>.Instance.GetTbSkillConfig();
				foreach (var autoInfo in autoSkillData)
				{
					Proto_TechData tech = petData.data.PetSkills[autoInfo.SkillIndex];
					//单体攻击
					if (tech != null && tech.Use && tech.TechId == autoInfo.SkillId && tbSkillConfig.Get(tech.SkillId).SingleAttack == 1)
					{
						if (petUnit.RoleData.Char.Mp >= tech.Fp)
						{
							SendPetVipAutoCommand(tech, petUnit.Index, target);
							usedSkill = true;
							break;
						}
					}
				}
			}
			//护卫
			if (!usedSkill)
			{
				if (Manager<BattleAutoSkillManager>.Instance.needGuardDict.Count > 0)
				{
					Proto_AutoSkillInfo guardSkillInfo = null;
					for (int i = 0; i < autoSkillData.Count; i++)
					{
						// Integer division groups ids by hundreds: 705 / 100 is 7, so any id from
						// 700 to 799 counts as the guard entry here.
						if (autoSkillData[i].SkillId /  100 == 7)
						{
							guardSkillInfo = autoSkillData[i];
							break;
						}
					}
					if (guardSkillInfo != null)
					{
						Proto_TechData tech = petData.data.PetSkills[guardSkillInfo.SkillIndex];
						if (tech != null && tech.Use && tech.TechId == guardSkillInfo.SkillId)
						{
							if (petUnit.RoleData.Char.Mp >= tech.Fp)
							{
								foreach (var item in Manager<BattleAutoSkillManager>.Instance.needGuardDict)
								{
									if (BattleRoleContainer.BattleRoleDic.TryGetValue(item.Key, out BattleRole role))
									{
										if (role.Index != petUnit.Index)
										{
											if (!role.IsDead && !role.beUsedSkill.HasFlag(BeUsedSkillFlg.Guard))
											{
												SendPetVipAutoCommand(tech, petUnit.Index, role);
												role.beUsedSkill |= BeUsedSkillFlg.Guard;
												usedSkill = true;
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			if (!usedSkill)
			{
				foreach (var autoInfo in autoSkillData)
				{
					Proto_TechData tech = petData.data.PetSkills[autoInfo.SkillIndex];
					if (tech != null && tech.Use && tech.TechId == autoInfo.SkillId)
					{
						if (petUnit.RoleData.Char.Mp >= tech.Fp)
						{
							if (TryUseVipAutoSkill(autoInfo, tech, petUnit))
							{
								usedSkill = true;
								break;
							}
						}
					}
				}
			}
		}
		if (!usedSkill)
		{
			if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
			{
				SendPlayerIdleCommand();
			}
			else
			{
				Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
			}
		}
	}

	/// <summary>
	/// Sends a pet skill as "W|tech|target", choosing the target automatically when none is given.
	/// The index is not checked for -1 here.
	/// </summary>
	void SendPetVipAutoCommand(Proto_TechData tech, int selfIndex, BattleRole targetRole = null, AutoSelectMode mode = AutoSelectMode.Default)
	{
		B_TARGET bt = (B_TARGET) tech.Target;
		int selectIndex;
		string message;
		if (targetRole == null)
		{
			selectIndex = m_UnitSelector.AutoSelect(bt, selfIndex, mode);
		}
		else
		{
			SelectTargetType selectType = m_UnitSelector.CaculateSelectedType(bt);
			selectIndex = m_UnitSelector.CaculateSelectedIndex(selectType, targetRole);
		}
		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.AUTOFIGHT_SHOW_SKILL2, tech);
		message = $"W|{tech.Index.ToString("X")}|{selectIndex.ToString("X")}";
		Manager<BattleManager>.Instance.SendBattleCommond(message);
	}

	/// <summary>
	/// After a live battle during auto encounter or on-hook play, it sends one request to stop auto
	/// play if any team member is injured and carries the battle-injury flag while encounterStatus
	/// is non-zero.
	/// </summary>
	void InjuryStopAutoBattle()
	{
		if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.REPLAY_BATTLE)
		{
			return;
		}
		bool isOnHook = Manager<RoleManager>.Instance.OnHookStatus;
		int encounterStatus = PlayerDataHolder.playerData.encounterStatus;
		if (!isOnHook && 0 == encounterStatus)
		{
			return;
		}
		foreach (KeyValuePair<string, PlayerData> item in PlayerDataHolder.GetAllPlayers())
		{
			if (Manager<TeamManager>.Instance.IsTeam(item.Value.Uid) && item.Value.Injury != 0 && item.Value.etcFlag.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLE_INJURY))
			{
				bool needStopOnHook = false;
				if (encounterStatus != 0)
				{
					Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
					needStopOnHook = true;
				}
				if (needStopOnHook)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Stops auto play after a boss battle when that setting is on and encounters are active.
	/// </summary>
	void SettingAutoBattle()
	{
		if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.BOSS_BATTLE && Manager<BattleManager>.Instance.SettingAutoBattle && PlayerDataHolder.playerData.encounterStatus != 0)
		{
			Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
		}
	}

	/// <summary>
	/// A tech index of -1 skips the pet step, sending "N" while the player step is open or
	/// "W|FF|FF" otherwise. Any other index opens target selection, and a cancelled selection still
	/// closes the pet step.
	/// </summary>
	void OnPetSkillButtonClick(Proto_TechData data)
	{
		if (data.Index == -1)
		{
			if (!Manager<BattleManager>.Instance.FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd))
			{
				SendPlayerIdleCommand();
			}
			else
			{
				Manager<BattleManager>.Instance.SendBattleCommond("W|FF|FF");
			}
			EndPetAction();
		}
		else
		{
			B_TARGET target = (B_TARGET) data.Target;
			int petUnitIndex = Manager<BattleManager>.Instance.GetBattlePetIndex(false);
			m_UnitSelector.BeginSelect(target, petUnitIndex, index => {
					if (index != -1)
					{
						Manager<BattleManager>.Instance.SendBattleCommond($"W|{data.Index.ToString("X")}|{index.ToString("X")}");
					}
					EndPetAction();
				});
		}
	}

	void OnTechButtonClick(MagicData magic, Proto_TechData tech)
	{
		if (BattleDataHolder.IsInBattle)
		{
			B_TARGET target = (B_TARGET) tech.Target;
			if (target.HasFlag(B_TARGET.WHO))
			{
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_SKILL_PLAYER, tech);
			}
			m_UnitSelector.BeginSelect(target, BattleDataHolder.battlePlayerIndex, index => {
					if (index != -1)
					{
						BattleDataHolder.skillUsed = true;
						Manager<BattleManager>.Instance.SendBattleCommond($"S|{magic.index.ToString("X")}|{tech.Index.ToString("X")}|{index.ToString("X")}");
					}
					EndPlayerAction();
				});
		}
	}

	/// <summary>
	/// Opens target selection for an item. Item types below 23 send "Q": slots below
	/// EQUIPMENT_COUNT send "Q|FF", and other slots send their hex slot. Every other type sends
	/// "I|item|target".
	/// </summary>
	void OnUsingItem(ItemData itemData)
	{
		B_TARGET target = (B_TARGET) itemData.data.Target;
		if (target.HasFlag(B_TARGET.WHO))
		{
			Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SHOW_SKILL_ITEM, itemData);
		}
		m_UnitSelector.BeginSelect(target, BattleDataHolder.battlePlayerIndex, unitIndex => {
				string message = "";
				BattleDataHolder.skillUsed = true;
				if (itemData.data.Type < 23)
				{
					if (itemData.data.Index < CharacterDefine.EQUIPMENT_COUNT)
					{
						message = "Q|FF";
					}
					else
					{
						message = $"Q|{itemData.data.Index.ToString("X")}";
					}
				}
				else
				{
					message = $"I|{itemData.data.Index.ToString("X")}|{unitIndex.ToString("X")}";
				}
				Manager<BattleManager>.Instance.PlayerActionMagics[BattleDataHolder.CurrentAccount] = true;
				Manager<BattleManager>.Instance.SendBattleCommond(message);
				EndPlayerAction();
			});
	}

	void OnPetOut(int index)
	{
		BattleDataHolder.skillUsed = true;
		// The pet slot is written in decimal, unlike the hex fields of the other commands; for
		// example, slot 2 sends "M|2".
		Manager<BattleManager>.Instance.SendBattleCommond($"M|{index}");
		EndPlayerAction();
	}

	void OnPetBack()
	{
		BattleDataHolder.skillUsed = true;
		// "M|FF" recalls the pet; like pet-out, it marks a skill as used and closes the player
		// step.
		Manager<BattleManager>.Instance.SendBattleCommond("M|FF");
		EndPlayerAction();
	}

	/// <summary>
	/// 战斗是否已经退出
	/// </summary>
	public bool IsBattleExit()
	{
		// The holder is null before the first EnterBattle and again after ExitBattle or OnDestroy.
		return m_ObservableDisposer == null;
	}

	/// <summary>
	/// Halts playback, returns all units to their places at normal speed and clears the replay
	/// manager's stop request.
	/// </summary>
	public void StopBattleCommand()
	{
		BattleRoleContainer.SetAllRoleTimeScale(1f);
		m_CommandRunner.Stop();
		BattleRoleContainer.AllRoleReturn();
		MonoSingleton<MapManager>.instance.backShining = false;
		Manager<BattleRelpayManager>.Instance.stopCommand = false;
	}

	/// <summary>
	/// Drops queued snapshots so that NextRound waits for the next one from the server.
	/// </summary>
	public void CleanBattleStatusQueue()
	{
		BattleStatusQueue.Clear();
	}
}
