using System.Collections.Generic;

/// <summary>
/// Chat: receives the talk messages, keeps the recent lines of every channel and the private
/// chats of each role (saved through ChatDBServiceManager), and sends what the player says.
/// </summary>
public class ChatManager : Manager<ChatManager>
{
    public const int MaxMessageCount = 200;

    public MEvent<CHAT_TYPE_EVENT, object> OnEvent;
    /// <summary>Sprite index of each extra emoji asset name, for "&lt;sprite=n&gt;" texts.</summary>
    public Dictionary<string, int> OtherAssetDic = new Dictionary<string, int>();
    public List<ChatMessageInfo> Messages = new List<ChatMessageInfo>();

    /// <summary>Each role's friends by uid, with the private chat held with them.</summary>
    private Dictionary<string, Dictionary<string, FriendInfo>> m_FriendMessages = new Dictionary<string, Dictionary<string, FriendInfo>>();

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<CHAT_TYPE_EVENT, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TALK_FUNC, OnTalkCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, OnSelectPlayerNoCallback);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TALK_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        Messages.Clear();
        m_FriendMessages.Clear();
    }

    public Dictionary<string, FriendInfo> GetFriendMessageByUid(string uid)
    {
        if (!m_FriendMessages.TryGetValue(uid, out var friends))
        {
            friends = new Dictionary<string, FriendInfo>();
            m_FriendMessages[uid] = friends;
        }
        return friends;
    }

    /// <summary>Adds a line to the channel lines; past MaxMessageCount the oldest goes.</summary>
    public void AddMessage(ChatMessageInfo info)
    {
        Messages.Add(info);
        if (Messages.Count > MaxMessageCount)
            Messages.RemoveAt(0);
        OnEvent.Dispatch(CHAT_TYPE_EVENT.NEWMESSAGE, info);
    }

    public void SendChatMessage(string msg, PROTO_CHANNEL_TYPE channel, string uid, string toUid = "")
    {
        var talk = new Proto_CS_Talk();
        talk.Msg = msg;
        talk.Channel = (int)channel;
        talk.KUid = uid;
        talk.ToUid = toUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TALK_FUNC, talk);
    }

    /// <summary>A role that enters the game gets its friends and private chats back from the chat log.</summary>
    private void OnSelectPlayerNoCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_SelectPlayerNo>(data);
        Manager<ChatDBServiceManager>.Instance.InitChatDataByUid(msg.Uid);
        OnEvent?.Dispatch(CHAT_TYPE_EVENT.REFRESH_FIREND_LIST, msg.Uid);
    }

    /// <summary>
    /// A private line goes to the chat with that friend of the receiving role and is saved;
    /// every other line goes to the channel lines, and a system line also runs as a broadcast.
    /// </summary>
    private void OnTalkCallback(byte[] data)
    {
        var talk = NetManager.ReadMsg<Proto_SC_TalkEx>(data);
        var info = new ChatMessageInfo { talk = talk };
        if (talk.Channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND)
        {
            var friends = GetFriendMessageByUid(talk.KUid);
            if (!friends.TryGetValue(talk.Uid, out var friend))
            {
                friend = new FriendInfo { player = new Proto_PlayerInfo { Uid = talk.Uid, Name = talk.Name } };
                friends[talk.Uid] = friend;
                Manager<ChatDBServiceManager>.Instance.SaveChatFriendByUid(talk.KUid);
            }
            friend.FriendMessage.Add(info);
            Manager<ChatDBServiceManager>.Instance.SaveChatFriendMessage(talk.KUid, talk.Uid, talk);
            OnEvent.Dispatch(CHAT_TYPE_EVENT.FRIEND_MESSAGE, info);
            return;
        }
        if (talk.Channel == PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM)
            Manager<NotifyManager>.Instance.AddBroadcast(new BroadcastMsg { msg = talk.Msg });
        AddMessage(info);
    }
}
