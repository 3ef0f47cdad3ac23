/*
 * Keeps friend lists and per-friend chat history in local SQLite files under FileUtil.TempPath.
 * One shared friend database holds a row per player uid, and a separate chat database per player
 * uid is swapped in when a different uid is used. InitChatDataByUid opens both and rebuilds
 * ChatManager's friend dictionary for that uid from stored data. SaveChatFriendMessage appends and
 * trims messages, and SaveChatFriendByUid writes the friend list back. Protobuf messages are
 * stored as serialized bytes and parsed with MergeFrom on load.
 */
using System.Collections.Generic;
using SQLite4Unity3d;
using Google.Protobuf;

public class ChatDBServiceManager : Manager<ChatDBServiceManager>
{
    /// <summary>
    /// Count above which trimming starts; MaxReadCount is both the number of rows read per friend
    /// and the number deleted per trim.
    /// </summary>
    const int MaxMessageCount = 200;
    const int MaxReadCount = 100;
    //聊天记录的数据库
    SQLiteConnection m_ChatConnection;
    //好友数据的数据库
    SQLiteConnection m_FriendConnection;
    
    private string m_Uid;
    // 好友上限
    private int m_MaxFriendCount;
    // 当前数量
    private int m_CurrentCount;

    protected override void OnInit()
    {   
    }
    protected override void OnDisConnect()
    {
       
    }
    protected override void OnDestroy()
    {
        m_ChatConnection?.Dispose();
        m_ChatConnection = null;
        m_FriendConnection?.Dispose();
        m_FriendConnection = null;
    }
    /// <summary>
    /// Opened once and reused; FullMutex serializes access to the connection, and CreateTable
    /// creates the table only if it is missing.
    /// </summary>
    void OpenFriendDb()
    {
        if(m_FriendConnection == null)
        {
            string dbPath = FileUtil.TempPath + "/Friend2.db";
            m_FriendConnection = new SQLiteConnection(dbPath,SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex,false);
            m_FriendConnection.CreateTable<FrneidDBData>();
        }
    }
    /// <summary>
    /// A different uid disposes the previous chat connection and opens that uid's own file, while
    /// the same uid reuses the open connection.
    /// </summary>
    void OpenChatDbByUid(string uid)
    {
        if(m_Uid != uid)
        {
            m_ChatConnection?.Dispose();
            m_ChatConnection = null;
            if(m_ChatConnection == null)
            {
                string dbPath = FileUtil.TempPath + "/Chat2_"+uid+".db";
                m_ChatConnection = new SQLiteConnection(dbPath,SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex,false);
                m_ChatConnection.CreateTable<ChatDBData>();
                m_Uid = uid;
            }
        }
    }
    /// <summary>
    /// 加载玩家聊天好友记录
    /// </summary>
    /// <param name="uid"></param>
    public void InitChatDataByUid(string uid)
    {
        OpenFriendDb();
        OpenChatDbByUid(uid);
        
        //读取玩家好友数据 同时 加载玩家的历史聊天记录
        Dictionary<string , FriendInfo>  chatBuble = Manager<ChatManager>.Instance.GetFriendMessageByUid(uid);
        //拉取之前清除玩家缓存的聊天记录
        chatBuble.Clear();
        FrneidDBData data = GetFriends(uid);
        if(data != null)
        {
            Proto_SC_Friend info = new Proto_SC_Friend();
            // Decodes the friend blob written by SaveChatFriendByUid.
            info.MergeFrom(data.Players);
            for (int i = 0; i < info.Friend.Count; i++)
            {
                FriendInfo messageInfo = new FriendInfo();
                Proto_PlayerInfo playerInfo = info.Friend[i];
                messageInfo.player = playerInfo;
                messageInfo.FriendMessage.Clear();
                // 在本地添加玩家所有好友的信息
                List<ChatDBData> lists = GetChatHistory(playerInfo.Uid);
                // GetChatHistory returns the newest rows first, so walking from the end adds
                // messages oldest to newest; rows with times 30, 20, 10 are added as 10, 20, 30.
                for (int j = lists.Count-1; j >= 0; j--)
                {
                    ChatDBData chatDBData = lists[j];
                    Proto_SC_TalkEx talkInfo = new Proto_SC_TalkEx();
                    talkInfo.MergeFrom(chatDBData.MessageData);
                    ChatMessageInfo chatMessageInfo = new ChatMessageInfo();
                    chatMessageInfo.talk = talkInfo;
                    messageInfo.FriendMessage.Add(chatMessageInfo);
                }
                // 添加玩家所有好友对话框信息 在上面
                chatBuble.Add(playerInfo.Uid,messageInfo);
            }   
        }
    }
    /// <summary>
    /// 保存玩家聊天数据
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="friendUid"></param>
    /// <param name="info"></param>
    public void SaveChatFriendMessage(string uid,string friendUid ,Proto_SC_TalkEx info)
    {   
        OpenChatDbByUid(uid);
        // Id is assigned by the database on insert; index is always 0.
        ChatDBData data = new ChatDBData
        {
            FriendUid = friendUid,
            SendTime = (uint)info.Time,
            MessageData = info.ToByteArray(),
            index = 0
        };
        m_ChatConnection.Insert(data);

        //规范本地数据大小，每个好友聊天记录不超过200条，每当聊天记录达到200时，需要删除100条，保证系统平滑运行
        int conut = m_ChatConnection.ExecuteScalar<int>("SELECT COUNT(*) FROM ChatDBData WHERE FriendUid = ?" ,friendUid);
        if(conut > MaxMessageCount)
        {
            //需要删除数据
            m_ChatConnection.Execute("DELETE FROM ChatDBData WHERE ROWID IN (SELECT ROWID FROM ChatDBData WHERE FriendUid = ? ORDER BY SendTime ASC LIMIT ?);"
            ,friendUid,MaxReadCount);
        }
    }
    /// <summary>
    /// 保存聊天好友数据
    /// </summary>
    /// <param name="uid"></param>
    public void SaveChatFriendByUid(string uid)
    {
        // Serializes every player currently cached in ChatManager for this uid into one
        // Proto_SC_Friend blob.
        Proto_SC_Friend info = new Proto_SC_Friend();
        foreach (var item in Manager<ChatManager>.Instance.GetFriendMessageByUid(uid))
        {
            info.Friend.Add(item.Value.player);
        }
        FrneidDBData data = new FrneidDBData
        {
            uid = uid,
            Players = info.ToByteArray()
        };
        // Relies on m_FriendConnection having been opened earlier, as InitChatDataByUid does; a
        // lookup by primary key decides between insert and update.
        if(m_FriendConnection.Find<FrneidDBData>(uid) == null)
        {
            m_FriendConnection.Insert(data);
        }else
        {
            m_FriendConnection.Update(data);
        }
    }
    /// <summary>
    /// 清除好友信息
    /// </summary>
    /// <param name="friendUid"></param>
    public void ClearFriendMessages(string uid,string friendUid)
    {
        // The uid selects which chat file to use, and only that friend's rows in it are deleted.
        OpenChatDbByUid(uid);
        //点击清空所有聊天记录后，清空缓存中的所有聊天数据
        m_ChatConnection.Execute("DELETE FROM ChatDBData WHERE FriendUid = ?;",friendUid);
    }
    /// <summary>
    /// 读取历史聊天记录
    /// </summary>
    /// <param name="friendUid"></param>
    private List<ChatDBData> GetChatHistory(string friendUid)
    {
        //反向读取数据库取得的是最新的数据 但是顺序是倒叙的
        return  m_ChatConnection.Query<ChatDBData>("SELECT * FROM ChatDBData WHERE FriendUid = ? ORDER BY SendTime DESC LIMIT ?;",friendUid ,MaxReadCount);
    }
    /// <summary>
    /// Returns the first matching row or null; uid is the primary key, so at most one row matches.
    /// </summary>
    private FrneidDBData GetFriends(string uid)
    {
        List<FrneidDBData> datas = m_FriendConnection.Query<FrneidDBData>("SELECT * FROM FrneidDBData WHERE uid = ?;",uid);
        if(datas.Count == 0)
        {
            return null;
        }
        return datas[0];
    }

    public void RefReshFriendData()
    {
        
    }
    /// <summary>
    /// 此方法暂时弃用
    /// </summary>
    /// <param name="param"></param>
    private void ReadData(object param)
    {   
    }

    public void SaveMemberChat(string uid, ChatMessageInfo info)
    {

    }
    
    /// <summary>
    /// 测试聊天数据库
    /// </summary>
    public class ChatDBData
    {
        /// <summary>
        /// SendTime is indexed because reads and trimming both order by it.
        /// </summary>
        [PrimaryKey,AutoIncrement]
        public int Id { get;set; }
        public int index { get;set; }
        public string FriendUid { get; set; }
        [Indexed]
        public uint SendTime { get; set; }
        public byte [] MessageData {get;set;}
    }
    /// <summary>
    /// 好友数据库
    /// </summary>
    public class FrneidDBData
    {
        /// <summary>
        /// uid is the primary key, so each player has exactly one friend row.
        /// </summary>
        [PrimaryKey]
        public string uid { get;set; }
        public byte [] Players {get;set;}
    }
}
