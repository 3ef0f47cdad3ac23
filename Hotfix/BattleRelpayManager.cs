/*
 * Records the raw per-round battle packets and replays them by passing each one to the matching
 * BattleProcesser callback, after setting NetManager.MsgType to that packet's protocol id.
 * BattleManager events drive the replay. A BATTLE_RUN event with true advances replayRound and
 * feeds that round's player and char data. A REPLAY_NEXT_ACTION event plays the round's action
 * either at once or after a three-second countdown. The previous and next buttons are throttled by
 * a click timer that OnUpdate accumulates every frame. SaveBattleData and LoadBattleData store the
 * recording in a tagged binary file, and a second part indexes recordings under SoldeTro/BattleBug
 * by date and player and appends viewed file names to a checked list.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using Hotfix;
using Hotfix.Core;
using Hotfix.Core.Attributes;
using UniRx;
using UnityEngine;
#endregion

public class BattleRelpayManager : Manager<BattleRelpayManager>
{
    #region 战斗数据
    /// <summary>
    /// Raw payload passed to OnCreateBattleCallback when a replay is entered; SaveBattleData
    /// refuses to write anything while this is null or empty.
    /// </summary>
    public byte[] createBattleInfo;

    /// <summary>
    /// Stamped into m_FlyOut by SaveFlyOut and compared by CheckFlyOut; nothing in this class
    /// changes it.
    /// </summary>
    public int nowRound = 0;
    #endregion
    /// <summary>
    /// Round number to raw payload for OnCommandCharCallback, delivered by NextRound after the
    /// player info of the same round.
    /// </summary>
    public Dictionary<int, byte[]> roundCharInfo;
    /// <summary>
    /// Round number to raw payload for OnCommandActionCallback, delivered by nextAction; a round
    /// with no entry plays no action.
    /// </summary>
    public Dictionary<int, byte[]> roundActionInfo;
    /// <summary>
    /// Round number to raw payload for OnCommandPlayerCallback; when NextRound finds no entry for a
    /// round it sets faceQuiteBattle.
    /// </summary>
    public Dictionary<int, byte[]> roundBattlePlayerInfo;
    /// <summary>
    /// Command strings that PrintBattleCommont logs, two per call, at the position held by
    /// commondIndex.
    /// </summary>
    public List<string> battleCommondList;

    /// <summary>
    /// Gate for OnNextRoundEvent and CleanReplayData: while false, replay events are ignored and
    /// replay state is left alone.
    /// </summary>
    public bool rePlayBattle = false;
    /// <summary>
    /// Stored as an int section of the save file and restored by LoadBattleData.
    /// </summary>
    public int isBattleEnd = 0;
    

    /// <summary>
    /// Read position in battleCommondList: set to 0 on entering a replay, advanced by
    /// PrintBattleCommont and moved back 2 by PlayPreviousRound.
    /// </summary>
    private int commondIndex;

    /// <summary>
    /// FileUtil.TempPath is evaluated once, when the manager is created; SaveBattleData overwrites
    /// this file and SendBattleData reads it back.
    /// </summary>
    public string m_BattleDataTempFile = FileUtil.TempPath + "/BattleDataTempFile.dat";

    /// <summary>
    /// Round currently replayed: -1 before a replay starts, 0 after NextRound enters the battle,
    /// then +1 per BATTLE_RUN event.
    /// </summary>
    public int replayRound = -1;
    /// <summary>
    /// Last round whose action was scheduled, so a repeated REPLAY_NEXT_ACTION within the same
    /// round does not play its action twice.
    /// </summary>
    int nowActionRound = -1;

    private Hotfix.Core.MEventHandle mEvent;
    private Hotfix.Core.MEventHandle updateHandle;
    /// <summary>
    /// Seconds since the last accepted previous/next press; both buttons need at least 1 second and
    /// reset it to 0.
    /// </summary>
    private float m_ClickTime = 0;
    /// <summary>
    /// Set when a round jump is accepted and blocks further jumps until something clears it, such
    /// as CleanReplayData.
    /// </summary>
    public bool stopCommand = false;
    /// <summary>
    /// Server time of the last accepted repair request, used for the two-unit throttle in
    /// RepareBattle.
    /// </summary>
    int repareTime = 0;
    /// <summary>
    /// Subscription that ticks the action countdown once per second; disposed when it reaches 0 or
    /// in CleanReplayData.
    /// </summary>
    private IDisposable m_CountDown;
    public int countDown = 0;

    /// <summary>
    /// Set when PlayPreviousRound lands on round 0 and cleared after the next action is scheduled.
    /// </summary>
    public bool ignoreStopState = false;
    /// <summary>
    /// Snapshot of BattleManager.CmdRunningFlag taken at a round jump; when true, the next action
    /// waits for the countdown instead of playing at once.
    /// </summary>
    public bool isPlaying = false;

    /// <summary>
    /// Raised when NextRound finds no player info for the requested round; reset by
    /// CleanReplayData.
    /// </summary>
    public bool faceQuiteBattle = false;

    public BATTLE_TYPE realBattleType = BATTLE_TYPE.NONE;
    /// <summary>
    /// Fly-out index to the nowRound value recorded on the first SaveFlyOut for that index.
    /// </summary>
    Dictionary<int, int> m_FlyOut;



    protected override void OnInit()
    {
        base.OnInit();
        // The containers are created before the event subscriptions below, because both handlers
        // read them.
        this.roundCharInfo = new Dictionary<int, byte[]>();
        this.roundActionInfo = new Dictionary<int, byte[]>();
        this.roundBattlePlayerInfo = new Dictionary<int, byte[]>();
        this.battleCommondList = new List<string>();
        m_FlyOut = new Dictionary<int, int>();

        // Every BattleManager event reaches this handler, but it does nothing unless rePlayBattle
        // is set.
        this.mEvent = Manager<BattleManager>.Instance.OnEvent.Add(OnNextRoundEvent);
       
        // Per-frame tick that feeds m_ClickTime.
        this.updateHandle =
            SingletonExt<EventCenter>.Instance.UpdateBeat.Add(OnUpdate);
    }

    protected override void OnDisConnect()
    {

    }

    protected override void OnDestroy()
    {
        SingletonExt<EventCenter>.Instance.UpdateBeat.Remove(this.updateHandle);
        this.updateHandle = null;
        roundCharInfo.Clear();
        roundCharInfo = null;

        roundActionInfo.Clear();
        roundActionInfo = null;

        roundBattlePlayerInfo.Clear();
        roundBattlePlayerInfo = null;
        m_ClickTime = 0;

        // The bug-file indexes are only built on demand by FormatFile and the Get methods, so each
        // one may still be null here; nested lists are cleared before their parent.
        if (m_BugFilePathDict != null)
        {
            foreach (var item in m_BugFilePathDict)
            {
                foreach (var item1 in item.Value)
                {
                    item1.Value.Clear();
                }

                item.Value.Clear();
            }

            m_BugFilePathDict.Clear();
            m_BugFilePathDict = null;
        }
        if (m_CheckedFileList != null)
        {
            m_CheckedFileList.Clear();
            m_CheckedFileList = null;
        }

        if (m_AllDate != null)
        {
            m_AllDate.Clear();
            m_AllDate = null;
        }

        if (m_AllPlayerName != null)
        {
            m_AllPlayerName.Clear();
            m_AllPlayerName = null;
        }

        if (m_AllFile != null)
        {
            m_AllFile.Clear();
            m_AllFile = null;
        }
    }

    /// <summary>
    /// Advances the replay in response to BattleManager events; every other event type is ignored.
    /// </summary>
    public void OnNextRoundEvent(BATTLE_TYPE_EVENT type, object obj)
    {
        if (!rePlayBattle)
        {
            return;
        }
        if (type == BATTLE_TYPE_EVENT.BATTLE_RUN)
        {
            // The BATTLE_RUN payload is unboxed as bool and must be one; for example, true with
            // replayRound 2 moves to round 3 and calls NextRound(3).
            if ((bool)obj == true)
            {
                replayRound++;
                NextRound(replayRound);
            }
        }
        else if (type == BATTLE_TYPE_EVENT.REPLAY_NEXT_ACTION)
        {
            // Only the first REPLAY_NEXT_ACTION in a round schedules the action; later ones in the
            // same round fall through.
            if (nowActionRound != replayRound)
            {
                nowActionRound = replayRound;
                if(isPlaying)
                {
                    // Countdown trace: COUNTDOWN is sent with 3 now, then with 2, 1 and 0 at
                    // one-second intervals; at 0 the action plays and the timer is disposed.
                    countDown = 3;
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, countDown);

                    m_CountDown = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(time =>
                    {
                        countDown--;
                        Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, countDown);
                        if (countDown <= 0)
                        {
                            nextAction();
                            m_CountDown.Dispose();
                        }
                    });

                }
                else
                {
                    // Sending 0 tells listeners that no countdown is running, then the action
                    // plays immediately.
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.COUNTDOWN, 0);
                    nextAction();
                }
                // Both flags are reset as soon as the action is scheduled, so later rounds play at
                // once unless another jump takes a new snapshot.
                ignoreStopState = false;
                isPlaying = false;

            }
        }

    }



    /// <summary>
    /// Plays the recorded action for replayRound and marks that round as handled in nowActionRound.
    /// </summary>
    void nextAction()
    {
        nowActionRound = replayRound;
        GameManagerHotfix gameManager = GameManagerHotfix.instance;
        BattleProcesser battleProcesser = gameManager.battleProcesser;
        if (roundActionInfo.ContainsKey(replayRound))
        {
            NetManager.MsgType = LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC;

            battleProcesser.OnCommandActionCallback(roundActionInfo[replayRound]);
        }
    }


    /// <summary>
    /// With enterBattle, first replays the create-battle packet and resets the cursors; then, for
    /// any round, feeds player info and then char info.
    /// </summary>
    public void NextRound(int round, bool enterBattle = false)
    {
        GameManagerHotfix gameManager = GameManagerHotfix.instance;
        BattleProcesser battleProcesser = gameManager.battleProcesser;
        if (enterBattle == true)
        {
            NetManager.MsgType = LSSPROTO.LSSPROTO_CREATE_BATTLE_FUNC;

            battleProcesser.OnCreateBattleCallback(createBattleInfo);
            // These resets happen after OnCreateBattleCallback returns, so the replay always
            // starts from round 0, with no action handled and the command log at its first entry.
            replayRound = 0;
            nowActionRound = -1;
            commondIndex = 0;
            Debug.Log(string.Format("action数量={0}", roundActionInfo.Count));
        }

        // A missing player entry only raises faceQuiteBattle; the char info for the round is still
        // delivered if it exists.
        if (roundBattlePlayerInfo.ContainsKey(round))
        {
            NetManager.MsgType = LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC;

            battleProcesser.OnCommandPlayerCallback(roundBattlePlayerInfo[round]);
        }
        else
        {
            faceQuiteBattle = true;
        }

        if (roundCharInfo.ContainsKey(round))
        {


            NetManager.MsgType = LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC;

            battleProcesser.OnCommandCharCallback(roundCharInfo[round]);
        }
    }

    /// <summary>
    /// Logs up to two pending command strings and advances commondIndex once for each string
    /// logged. Example: with 5 entries and index 4, it logs entry 4, the index becomes 5, and it
    /// stops. When message logging is off, the index does not move.
    /// </summary>
    public void PrintBattleCommont()
    {
        if (!GameManager.IsMsgLog)
        {
            return;
        }

        if (commondIndex >= battleCommondList.Count)
        {
            return;
        }

        Log.Debug(string.Format("<color=#00FF18>MSG>>>>>>发送消息：{0}</color> 消息体==\n{1} {2}", LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC.ToString(), battleCommondList[commondIndex], Time.time + ""), false);
        commondIndex++;

        if (commondIndex >= battleCommondList.Count)
        {
            return;
        }
        Log.Debug(string.Format("<color=#00FF18>MSG>>>>>>发送消息：{0}</color> 消息体==\n{1} {2}", LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC.ToString(), battleCommondList[commondIndex], Time.time + ""), false);
        commondIndex++;
    }


    /// <summary>
    /// Writes the recording to the temp file, replacing any earlier one. Each section is a name
    /// string followed by a count, then a key, length and bytes for each entry, and the sections
    /// come in a fixed order. Returns false and writes nothing when there is no create-battle data.
    /// </summary>
    public bool SaveBattleData()
    {
        if (createBattleInfo == null || createBattleInfo.Length == 0)
        {
            Manager<NotifyManager>.Instance.Tip("没有战斗数据可以存储");
            return false;
        }

        using (FileStream fs = new FileStream(m_BattleDataTempFile, FileMode.Create))
        {
            using (BinaryWriter writer = new BinaryWriter(fs))
            {
                // BinaryWriter.Write(string) writes a length-prefixed string, which is what
                // BinaryReader.ReadString in LoadBattleData reads back.
                writer.Write("createBattleInfo");
                // The length is written before the raw bytes because Write(byte[]) writes no
                // length of its own, and the reader needs it for ReadBytes.
                writer.Write(createBattleInfo.Length);
                writer.Write(createBattleInfo);

                writer.Write("roundCharInfo");
                writer.Write(roundCharInfo.Count);
                foreach (var item in roundCharInfo)
                {
                    writer.Write(item.Key);
                    writer.Write(item.Value.Length);
                    writer.Write(item.Value);
                }

                writer.Write("roundActionInfo");
                writer.Write(roundActionInfo.Count);
                foreach (var item in roundActionInfo)
                {
                    writer.Write(item.Key);
                    writer.Write(item.Value.Length);
                    writer.Write(item.Value);
                }

                writer.Write("roundBattlePlayerInfo");
                writer.Write(roundBattlePlayerInfo.Count);
                foreach (var item in roundBattlePlayerInfo)
                {
                    writer.Write(item.Key);
                    writer.Write(item.Value.Length);
                    writer.Write(item.Value);
                }

                writer.Write("battleCommondList");
                writer.Write(battleCommondList.Count);
                for (int i = 0; i < battleCommondList.Count; i++)
                {
                    string item = battleCommondList[i];
                    writer.Write(item);
                }

                writer.Write("isBattleEnd");
                writer.Write(isBattleEnd);

            }


        }

        return true;
    }

    /// <summary>
    /// Rebuilds the per-round tables and the command list from a file. Sections are recognised by
    /// their name string and may come in any order. createBattleInfo and isBattleEnd keep their
    /// previous values unless the file contains those sections. A missing file only shows a tip.
    /// </summary>
    public void LoadBattleData(string path)
    {
        if (File.Exists(path))
        {
            roundCharInfo.Clear();
            roundActionInfo.Clear();
            roundBattlePlayerInfo.Clear();
            battleCommondList.Clear();


            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                using (BinaryReader reader = new BinaryReader(fs))
                {
                    // 使用循环读取所有的数据
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        string typeFlag = reader.ReadString();

                        if (typeFlag == "createBattleInfo")
                        {
                            // A truncated create section breaks out of the whole section loop, so
                            // nothing after it is read.
                            try
                            {
                                int createBattleInfoCount = reader.ReadInt32();


                                byte[] createBattleInfo = reader.ReadBytes(createBattleInfoCount);
                                this.createBattleInfo = createBattleInfo;
                            }
                            catch (EndOfStreamException ex)
                            {
                                break;
                            }
                        }
                        else if (typeFlag == "roundCharInfo")
                        {

                            // The count is read outside the try, so an end-of-stream here is not
                            // caught and leaves the method; within the entries, a truncated entry
                            // ends only this section.
                            int roundCharInfoCount = reader.ReadInt32();
                            for (int i = 0; i < roundCharInfoCount; i++)
                            {
                                try
                                {
                                    int key = reader.ReadInt32();
                                    int value = reader.ReadInt32();
                                    byte[] bytes = reader.ReadBytes(value);
                                    // Dictionary.Add throws on a key that already exists, and that
                                    // exception is not caught here.
                                    roundCharInfo.Add(key, bytes);
                                }
                                catch (EndOfStreamException ex)
                                {
                                    break;
                                }

                            }

                        }
                        else if (typeFlag == "roundActionInfo")
                        {
                            int roundActionInfoCount = reader.ReadInt32();
                            for (int i = 0; i < roundActionInfoCount; i++)
                            {
                                try
                                {
                                    int key = reader.ReadInt32();
                                    int value = reader.ReadInt32();
                                    byte[] bytes = reader.ReadBytes(value);
                                    roundActionInfo.Add(key, bytes);
                                }
                                catch (EndOfStreamException ex)
                                {
                                    break;
                                }

                            }

                        }
                        else if (typeFlag == "roundBattlePlayerInfo")
                        {
                            int roundBattlePlayerInfoCount = reader.ReadInt32();
                            for (int i = 0; i < roundBattlePlayerInfoCount; i++)
                            {
                                try
                                {
                                    int key = reader.ReadInt32();
                                    int value = reader.ReadInt32();
                                    byte[] bytes = reader.ReadBytes(value);
                                    roundBattlePlayerInfo.Add(key, bytes);
                                }
                                catch (EndOfStreamException ex)
                                {
                                    break;
                                }

                            }

                        }
                        else if (typeFlag == "battleCommondList")
                        {
                            int battleCommondListCount = reader.ReadInt32();
                            for (int i = 0; i < battleCommondListCount; i++)
                            {
                                try
                                {
                                    string v = reader.ReadString();
                                    battleCommondList.Add(v);
                                }
                                catch (EndOfStreamException ex)
                                {
                                    break;
                                }

                            }

                        }
                        else if (typeFlag == "isBattleEnd")
                        {
                            // This read is not wrapped in a try, so a file that ends right after
                            // the isBattleEnd name throws out of the method.
                            isBattleEnd = reader.ReadInt32();
                        }

                    }

                }
            }


            Manager<NotifyManager>.Instance.Tip("读取战斗数据完成");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("没有战斗数据可以读取");
        }
    }

    /// <summary>
    /// Loads the recording from the fixed temp file that SaveBattleData writes.
    /// </summary>
    public void LoadBattleData()
    {
        LoadBattleData(m_BattleDataTempFile);
    }

    /// <summary>
    /// Saves the current recording first, then reads the whole file with a single Read call and
    /// passes the bytes to BattleManager.SendWebBattle. If fewer bytes come back than the file
    /// length, it throws instead of sending.
    /// </summary>
    public void SendBattleData()
    {
        if (!SaveBattleData())
        {
            return;
        }

        using (FileStream fs = new FileStream(m_BattleDataTempFile, FileMode.Open))
        {

            long kLength = fs.Length;

            byte[] bytes = new byte[kLength];
            int numBytesToRead = (int)kLength;
            int numBytesRead = fs.Read(bytes, 0, numBytesToRead);
            if (numBytesRead != kLength)
            {
                throw new Exception($"无法读取文件的全部内容。期望读取 {kLength} 字节，但只读取了 {numBytesRead} 字节。");
            }
            else
            {
                Manager<BattleManager>.Instance.SendWebBattle(bytes);
            }
        }
    }

    /// <summary>
    /// Sends a repair request for the main player. It is refused while spectating, and when the
    /// previous accepted request was less than 2 TimeManager.GetServerTime units ago. Example: a
    /// last request at 100 rejects a call at 101 and allows one at 102.
    /// </summary>
    public void RepareBattle()
    {
        if (BattleDataHolder.battleModeFlag == BATTLE_TYPE.WATCH || BattleDataHolder.battleModeFlag == BATTLE_TYPE.PVP_WATCH)
        {
            Manager<NotifyManager>.Instance.Tip("观战时不能修复战斗，请退出观战");
            return;
        }

        if (TimeManager.GetServerTime() - repareTime < 2)
        {
            Manager<NotifyManager>.Instance.Tip("你操作太频繁了，休息一下吧");
            return;
        }

        repareTime = TimeManager.GetServerTime();

        Proto_CS_RepairBattle proto = new Proto_CS_RepairBattle();
        proto.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC, proto);
    }



    #region 播放战斗数据

    /// <summary>
    /// File names, without folders, already marked as checked; loaded from Checked.txt and appended
    /// to by SaveCheckedFileName.
    /// </summary>
    public List<string> m_CheckedFileList;

    /// <summary>
    /// Date folder to player folder to the full paths of the recordings found there.
    /// </summary>
    public Dictionary<string, Dictionary<string, List<string>>> m_BugFilePathDict;

    /// <summary>
    /// Date keys sorted by FormatFile; m_AllPlayerName and m_AllFile hold the players and files of
    /// the current selection.
    /// </summary>
    public List<string> m_AllDate;
    public List<string> m_AllPlayerName;
    public List<string> m_AllFile;

    /// <summary>
    /// Relative paths, so they resolve against the process working directory.
    /// </summary>
    const string m_BugPath = @"SoldeTro/BattleBug/";
    const string m_CheckedFile = @"SoldeTro/BattleBug/Checked.txt";

    /// <summary>
    /// Rebuilds the date/player index from disk and then reloads the checked-file list.
    /// </summary>
    void InitBattleBugFileList()
    {
        FormatFile();

        if (m_CheckedFileList != null)
        {
            m_CheckedFileList.Clear();
            m_CheckedFileList = null;
        }

        m_CheckedFileList = GetAllCheckedFileID();
    }

    /// <summary>
    /// Jumps back one round. Example: replayRound 5 becomes 3 and NextRound(3) feeds round 3's
    /// player and char data, after the pending status queue is cleared. Reaching round 0 (from 2)
    /// sets ignoreStopState. At round 1 the jump is refused. commondIndex moves back by the two
    /// entries that PrintBattleCommont advances per call.
    /// </summary>
    public void PlayPreviousRound()
    {

        if (m_ClickTime < 1f || stopCommand)
        {
            Manager<NotifyManager>.Instance.Tip("你操作太快了，休息一下吧！");
            return;
        }

        if (replayRound == 1)
        {
            Manager<NotifyManager>.Instance.Tip("已经是第一回合了！");
            return;
        }

        m_ClickTime = 0;
        stopCommand = true;
        // This snapshot decides whether the next action waits for the countdown in
        // OnNextRoundEvent.
        isPlaying = Manager<BattleManager>.Instance.CmdRunningFlag;
        GameManagerHotfix gameManager = GameManagerHotfix.instance;
        BattleProcesser battleProcesser = gameManager.battleProcesser;

        commondIndex -= 2;
        replayRound -= 2;
        if (replayRound == 0)
        {
            ignoreStopState = true;
        }

        // Pending statuses are cleared before the earlier round's data is fed, and the running
        // command is stopped only afterwards.
        battleProcesser.CleanBattleStatusQueue();
        NextRound(replayRound);
        battleProcesser.StopBattleCommand();
    }



    /// <summary>
    /// Uses the same throttle and snapshot as PlayPreviousRound but leaves replayRound unchanged;
    /// it only stops the running command.
    /// </summary>
    public void PlayNextRound()
    {
        if (m_ClickTime < 1f || stopCommand)
        {
            Manager<NotifyManager>.Instance.Tip("你操作太快了，休息一下吧！");
            return;
        }
        m_ClickTime = 0;
        stopCommand = true;
        isPlaying = Manager<BattleManager>.Instance.CmdRunningFlag;
        GameManagerHotfix gameManager = GameManagerHotfix.instance;
        BattleProcesser battleProcesser = gameManager.battleProcesser;

        battleProcesser.StopBattleCommand();
    }

    public void SaveFlyOut(int index)
    {
        // The first save for an index wins; later calls in other rounds do not update the recorded
        // round.
        if (!m_FlyOut.ContainsKey(index))
        {
            m_FlyOut.Add(index, nowRound);
        }
    }

    /// <summary>
    /// True only when the index was saved while nowRound had its current value.
    /// </summary>
    public bool CheckFlyOut(int index)
    {
        if (m_FlyOut.ContainsKey(index) && m_FlyOut[index] == nowRound)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resets the replay UI state and cancels any countdown; the recorded per-round data stays in
    /// place.
    /// </summary>
    public void CleanReplayData()
    {
        if (rePlayBattle)
        {
            realBattleType = BATTLE_TYPE.NONE;
            stopCommand = false;

            m_FlyOut.Clear();

            // Null-conditional because a countdown may never have been started.
            m_CountDown?.Dispose();
            countDown = 0;
            isPlaying = false;
            faceQuiteBattle = false;
            ignoreStopState = false;
        }
    }

    void OnUpdate()
    {
        // Timer.deltaTime is added every frame, so m_ClickTime is the time in seconds since the
        // last accepted jump.
        m_ClickTime += Timer.deltaTime;
    }
    #endregion

    #region 播放战斗bug数据

    /// <summary>
    /// Recursively collects every file under folderPath whose name ends with
    /// BattleDataTempFile.dat, turning backslashes into '/' so that FormatFile can split paths on
    /// that character. A missing folder yields an empty list.
    /// </summary>
    private List<string> GetAllFileNames(string folderPath)
    {
        if (!Directory.Exists(folderPath))
        {
            return new List<string>();
        }

        List<string> allFiles = new List<string>();

        // 获取所有文件
        var files = Directory.GetFiles(folderPath);
        foreach (var file in files)
        {
            if (file.EndsWith("BattleDataTempFile.dat"))
            {
                string path = file.Replace("\\", "/");
                allFiles.Add(path);
            }
        }

        // 获取所有子文件夹并递归搜索
        var dirs = Directory.GetDirectories(folderPath);
        foreach (var dir in dirs)
        {
            allFiles.AddRange(GetAllFileNames(dir));
        }

        return allFiles;
    }

    void FormatFile()
    {
        // Uses the bug-folder path relative to the working directory, so the split parts line up
        // with the path layout described below.
        var fileList = GetAllFileNames(m_BugPath);
        if (m_BugFilePathDict != null)
        {
            m_BugFilePathDict.Clear();
            m_BugFilePathDict = null;
        }

        m_BugFilePathDict = new Dictionary<string, Dictionary<string, List<string>>>();
        for (int i = 0; i < fileList.Count; i++)
        {
            var val = fileList[i];
            var arr = val.Split('/');
            // Six parts after splitting on '/' means SoldeTro/BattleBug/date/player/folder/file;
            // index 2 is the date and index 3 is the player. Other depths are ignored.
            if (arr.Length == 6)
            {
                Dictionary<string, List<string>> dict;
                if (m_BugFilePathDict.TryGetValue(arr[2], out dict) == false)
                {
                    dict = new Dictionary<string, List<string>>();
                    m_BugFilePathDict.Add(arr[2], dict);
                }

                if (!dict.ContainsKey(arr[3]))
                {
                    List<string> list = new List<string>();
                    dict.Add(arr[3], list);
                }

                // The full normalised path is stored, so the entry can be used directly as a path
                // to load.
                dict[arr[3]].Add(val);
            }

        }

        if (m_AllDate != null)
        {
            m_AllDate.Clear();
            m_AllDate = null;
        }
        m_AllDate = new List<string>(m_BugFilePathDict.Keys);
        // The comparer returns -1 when x converts to the larger HexStringExtensions.ToInt value,
        // so dates are sorted in descending order: values 5 and 9 come out as 9 then 5.
        m_AllDate.Sort((x, y) =>
        {
            if (HexStringExtensions.ToInt(x, 0) > HexStringExtensions.ToInt(y, 0))
            {
                return -1;
            }
            return 1;
        });
    }

    /// <summary>
    /// Replaces m_AllPlayerName with a new list of the player keys under the given date; for an
    /// unknown date, the previous list, or an empty one on the first call, stays.
    /// </summary>
    public void GetAllPlay(string key)
    {
        if (m_AllPlayerName == null)
        {
            m_AllPlayerName = new List<string>();
        }

        if (m_BugFilePathDict.TryGetValue(key, out var dict))
        {
            List<string> playerNameList = new List<string>(dict.Keys);
            m_AllPlayerName = playerNameList;
        }
    }

    /// <summary>
    /// Selects a date by its position in m_AllDate. m_AllFile then refers to the index's own list
    /// for that player, not a copy. TryGetValue sets it to null when the player is absent; when the
    /// date is absent, it keeps its previous value.
    /// </summary>
    public void GetAllFileByPlayer(int dateIndex, string playerName)
    {
        var key = m_AllDate[dateIndex];
        if (m_AllFile == null)
        {
            m_AllFile = new List<string>();
        }
        if (m_BugFilePathDict.TryGetValue(key, out var playDict))
        {
            playDict.TryGetValue(playerName, out m_AllFile);
        }
    }

    # region 已经检查过的文件保存
    /// <summary>
    /// Reads Checked.txt one name per line. On a read error it logs the error and returns the lines
    /// gathered up to that point.
    /// </summary>
    private List<string> GetAllCheckedFileID()
    {
        List<string> list = new List<string>();
        if (File.Exists(m_CheckedFile))
        {
            try
            {
                using (StreamReader reader = new StreamReader(m_CheckedFile))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        list.Add(line);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log("读取已检查的文件出错");
            }
        }
        return list;
    }

    /// <summary>
    /// Records the file at position index in m_AllFile as checked, using only its file name. It
    /// appends one line to Checked.txt and mirrors it in m_CheckedFileList; a name already in the
    /// list is skipped.
    /// </summary>
    public void SaveCheckedFileName(int index)
    {
        var fileName = Path.GetFileName(m_AllFile[index]);
        if (m_CheckedFileList.Contains(fileName))
        {
            return;
        }

        using (StreamWriter writer = new StreamWriter(m_CheckedFile, true))  // 第二个参数设置为true，表示以追加模式写入文件
        {
            writer.Write(fileName + "\n");  // "\n" 表示换行符，可以进行换行
            m_CheckedFileList.Add(fileName);
        }
    }
    #endregion
    # endregion
}
