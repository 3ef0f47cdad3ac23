/*
 * Records, in a local SQLite file that every client on the machine shares, which online team
 * members each game window controls, and reports all windows' rows to the server at intervals.
 * Each window has one row, keyed by its process window handle. OnUpdate rewrites this window's row
 * every 30 seconds and deletes rows that have not been refreshed for 60 seconds of server time.
 * Every 180 seconds it sends the rows that are still fresh as one client-limit message. Every
 * database access opens a connection, does its work and closes the connection in a finally block,
 * so no connection stays open between frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SQLite4Unity3d;

public class MultiClientManager : Manager<MultiClientManager>
{
    private int updateTime = 30;

    private MEventHandle updateHandle;

    /// <summary>
    /// Seconds since this window's row was last written; reset once it reaches 30.
    /// </summary>
    private float m_TimeUpdateData = 0;

    /// <summary>
    /// Seconds since the last report to the server; reset once it reaches 180.
    /// </summary>
    private float m_SendTime = 0;

    private string m_DBPath;

    private SQLiteConnection m_DBConnection;

    /// <summary>
    /// The window handle as text; it is the primary key that separates this client's row from the
    /// other clients' rows.
    /// </summary>
    private string m_WidnowHandle;

    /// <summary>
    /// 登录时间
    /// </summary>
    private int m_LoginTime;

    /// <summary>
    /// Set by OpenDB. It is false when creating the table failed, and then the insert, update,
    /// delete and lookup steps do nothing.
    /// </summary>
    private bool m_CanWrite;

    protected override void OnInit()
    {
        base.OnInit();
        // The per-frame callback registered here is removed in OnDestroy.
        updateHandle = SingletonExt<EventCenter>.Instance.UpdateBeat.Add(OnUpdate);
        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "zc78123v");
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        // AppManager.IsAdvancedVerSion picks one of two file names, so the two builds keep
        // separate tables.
        var saveFileName = AppManager.IsAdvancedVerSion ? "MultiClient60.db" : "MultiClient37.db";
        m_DBPath = Path.Combine(path, saveFileName);
        nint wnd = AppManager.GetProcessWnd();
        m_WidnowHandle = wnd.ToString();
        // The login time is fixed once here and written into every later row for this window.
        m_LoginTime = TimeManager.GetServerTime();

        OpenDB();
        try
        {
            // At start the row is written only when a row for this window handle already exists,
            // and then it is updated; a new window gets its row in the first OnUpdate pass that
            // writes.
            if (CheckSelfExist())
            {
                if (!CheckSelfExist())
                {
                    InsertData();
                }
                else
                {
                    UpdateData();
                }
            }
        }
        finally
        {
            CloseDB();
        }
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        SingletonExt<EventCenter>.Instance.UpdateBeat.Remove(updateHandle);
        updateHandle = null;
        m_TimeUpdateData = 0;
        m_WidnowHandle = "";
        m_SendTime = 0;
    }

    private void OnUpdate()
    {
        // While kicked, nothing is written or sent and neither timer advances.
        if (Manager<NetManager>.Instance.IsKickFlag)
        {
            return;
        }

        m_TimeUpdateData += Timer.deltaTime;
        m_SendTime += Timer.deltaTime;
        // Insert-or-update keeps one row per window; the sweep after it removes other windows that
        // stopped refreshing.
        if (m_TimeUpdateData >= 30)
        {
            OpenDB();
            try
            {
                if (!CheckSelfExist())
                {
                    InsertData();
                }
                else
                {
                    UpdateData();
                }

                CleanDeadData();
            }
            finally
            {
                // Reset in finally, so a failed write waits another 30 seconds instead of retrying
                // every frame.
                m_TimeUpdateData = 0;
                CloseDB();
            }
        }

        if (m_SendTime >= 180)
        {
            // Reset before the work, so a failing send is not retried every frame.
            m_SendTime = 0;
            OpenDB();
            try
            {
                SendToServer();
            }
            finally
            {
                CloseDB();
            }
        }
    }

    private void OpenDB()
    {
        // Create makes the file on first use; FullMutex opens SQLite in serialized threading mode.
        m_DBConnection = new SQLiteConnection(m_DBPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, false);
        try
        {
            m_DBConnection.CreateTable<MultiClientData>();
            m_CanWrite = true;
        }
        catch (SQLiteException)
        {
            m_CanWrite = false;

            updateTime++;
        }
    }

    private void CloseDB()
    {
        // Does nothing when no connection is open.
        m_DBConnection?.Dispose();
        m_DBConnection = null;
    }

    private void InsertData()
    {
        if (!m_CanWrite)
        {
            return;
        }

        var replaceData = CreateData();
        // Callers check CheckSelfExist before this call because Window is the primary key and a
        // second row for it cannot be inserted.
        m_DBConnection.Insert(replaceData);
    }

    private void UpdateData()
    {
        if (!m_CanWrite)
        {
            return;
        }

        var replaceData = CreateData();
        // Update finds the row by its primary key, Window, and rewrites every column, so a member
        // who went offline leaves a null slot.
        m_DBConnection.Update(replaceData);
    }

    private void CleanDeadData()
    {
        if (!m_CanWrite)
        {
            return;
        }

        string query = "delete from MultiClientData " +
                       $"where UpdateTime < ?";
        // Deletes rows whose UpdateTime is more than 60 seconds behind server time. At server time
        // 1070, a row stamped 1000 is deleted (1000 < 1010) and one stamped 1015 stays.
        m_DBConnection.Execute(query, TimeManager.GetServerTime() - 60);
    }

    private bool CheckSelfExist()
    {
        if (!m_CanWrite)
        {
            return false;
        }

        var scheck = "select count(*) from MultiClientData where Window == ?";
        var count = m_DBConnection.ExecuteScalar<int>(scheck, m_WidnowHandle);

        return count > 0;
    }

    private MultiClientData CreateData()
    {
        var replaceData = new MultiClientData()
        {
            Window = m_WidnowHandle
        };
        // Slot n gets the uid of team position n only if that member has a uid and an Online value
        // of at least 1. Positions after the fifth are ignored, and unfilled slots stay null.
        if (Manager<TeamManager>.Instance.MultiInfo != null)
        {
            for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
            {
                var playerInfo = Manager<TeamManager>.Instance.MultiInfo.Players[i];
                if (!string.IsNullOrEmpty(playerInfo.Uid) && playerInfo.Online >= 1)
                {
                    switch (i)
                    {
                        case 0:
                            replaceData.Uid1 = playerInfo.Uid;
                            break;
                        case 1:
                            replaceData.Uid2 = playerInfo.Uid;
                            break;
                        case 2:
                            replaceData.Uid3 = playerInfo.Uid;
                            break;
                        case 3:
                            replaceData.Uid4 = playerInfo.Uid;
                            break;
                        case 4:
                            replaceData.Uid5 = playerInfo.Uid;
                            break;
                    }
                }
            }
        }

        replaceData.LoginTime = m_LoginTime;
        replaceData.UpdateTime = TimeManager.GetServerTime();
        return replaceData;
    }

    private void SendToServer()
    {
        var scheck = "select * from MultiClientData where UpdateTime >= ?";
        // Reports only rows refreshed within the last 60 seconds, the same window that
        // CleanDeadData keeps.
        List<MultiClientData> data = m_DBConnection.Query<MultiClientData>(scheck, TimeManager.GetServerTime() - 60);
        // No message is sent when no row qualifies.
        if (data.Count > 0)
        {
            var msg = new Proto_CS_ClientLimit();
            foreach (var item in data)
            {
                // Each row becomes one entry that lists its non-empty uids in slot order, plus
                // that window's login time.
                Proto_ClientLimit clientLimit = new Proto_ClientLimit();
                if (!string.IsNullOrEmpty(item.Uid1))
                {
                    clientLimit.Players.Add(item.Uid1);
                }

                if (!string.IsNullOrEmpty(item.Uid2))
                {
                    clientLimit.Players.Add(item.Uid2);
                }

                if (!string.IsNullOrEmpty(item.Uid3))
                {
                    clientLimit.Players.Add(item.Uid3);
                }

                if (!string.IsNullOrEmpty(item.Uid4))
                {
                    clientLimit.Players.Add(item.Uid4);
                }

                if (!string.IsNullOrEmpty(item.Uid5))
                {
                    clientLimit.Players.Add(item.Uid5);
                }

                clientLimit.Time = item.LoginTime;
                msg.List.Add(clientLimit);
            }

            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CLIENTLIMIT_FUNC, msg);
        }
    }

    /// <summary>
    /// One row per client window in the shared file; the raw SQL above uses the table name
    /// MultiClientData, which SQLite-net takes from the class name.
    /// </summary>
    protected class MultiClientData
    {
        [PrimaryKey]
        public string Window { get; set; }

        public string Uid1 { get; set; }
        public string Uid2 { get; set; }
        public string Uid3 { get; set; }

        public string Uid4 { get; set; }

        public string Uid5 { get; set; }

        public int UpdateTime { get; set; }

        public int LoginTime { get; set; }
    }
}
