using System.Collections.Generic;

/// <summary>
/// One line of chat: the server's talk message, or a client-side line (messagetype 1) with a
/// reward tooltip (its text is NotifyManager.ToolTipText).
/// </summary>
public class ChatMessageInfo
{
    public int messagetype;
    public Proto_SC_ToolTip tooltip;
    public Proto_SC_TalkEx talk;
}

/// <summary>
/// A friend and the private chat with them, newest last (ChatManager.GetFriendMessageByUid).
/// </summary>
public class FriendInfo
{
    public Proto_PlayerInfo player;
    public List<ChatMessageInfo> FriendMessage = new List<ChatMessageInfo>();
}
