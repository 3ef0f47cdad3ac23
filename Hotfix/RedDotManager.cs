/*
 * Keeps a three-level tree of red-dot flags whose ids encode their own position. A top-level id is
 * a multiple of 10000, a second-level id adds a multiple of 100 below 10000, and a third-level id
 * adds a further 1 to 99. OnInit calls InitRed for every ERedDot value, which fills the
 * parent-to-children sets in dicRedLink and starts each state in dicRedState as false. SetRed
 * changes one flag and recomputes its parent and grandparent as the OR of their children,
 * dispatching the per-id events registered through RegistRedEvent. Separately, the class caches
 * server red-point messages per player uid and type, and holds per-player mail and friend-message
 * counters.
 */
using Hotfix.Core;
using System;
using System.Collections.Generic;
using static RedDot;

//红点管理
public class RedDotManager : Manager<RedDotManager>
{
    protected override void OnInit()
    {
        base.OnInit();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_RED_DOT_FUNC, OnRedDotCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_RED_POINT_FUNC, OnRedPointCallback);
        
        OnRedPointEvent = MEvent<string, object>.Create();
        ChatRedPointEvent= MEvent<CHAT_REDPOINT_TYPE>.Create();
        dicRedLink = new Dictionary<int, HashSet<int>>();
        dicRedState = new Dictionary<int, bool>();
        // All three dictionaries must exist before the InitRed loop below, since InitRed reads and
        // writes them.
        dicEvent = new Dictionary<ERedDot, MEvent<ERedDot, bool>>();
        foreach (ERedDot type in Enum.GetValues(typeof(ERedDot)))
        {
            InitRed(type);
        }
        mailRedPointStatus = new Dictionary<string, Dictionary<string, int>>();
        friendNewMessageRedDot = new Dictionary<string, Dictionary<string, int>>();
        m_redPointInfoDic = new Dictionary<string, Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint>>();
    }

    protected override void OnDisConnect()
    {
        return;
    }

    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_RED_DOT_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_RED_POINT_FUNC);
        OnRedPointEvent.Destroy();
        OnRedPointEvent = null;

        dicRedLink = null;
        dicRedState = null;
        // Every per-dot event is destroyed here, including those created lazily by RegistRedEvent.
        foreach (var item in dicEvent)
        {
            item.Value.Destroy();
        }
        dicEvent = null;

        ChatRedPointEvent.Destroy();
        ChatRedPointEvent = null;
        foreach (var item in mailRedPointStatus)
        {
            item.Value.Clear();
        }
        mailRedPointStatus.Clear();
        mailRedPointStatus = null;
        foreach (var item in friendNewMessageRedDot.Values)
        {
            item.Clear();
        }
        friendNewMessageRedDot.Clear();
        friendNewMessageRedDot = null;
        m_redPointInfoDic.Clear();
        m_redPointInfoDic = null;
    }

    //字典（parentID， 所有孩子）
    Dictionary<int, HashSet<int>> dicRedLink;
    //SetRed红点自顶向下设置开关，GetRed设置红点状态值
    Dictionary<int, bool> dicRedState;
    //红点监听事件
    Dictionary<ERedDot, MEvent<ERedDot, bool>> dicEvent;

    private void OnRedDotCallback(byte[] data)
    {
        Proto_SC_RedDot msg = NetManager.ReadMsg<Proto_SC_RedDot>(data);
        int id1 = msg.Id1;
        int id2 = msg.Id2;
    }

    /// <summary>
    /// 用于初始化红点信息
    /// </summary>
    /// <param name="redDot">枚举红点类型</param>
    public void InitRed(ERedDot redDot)
    {
        int redID = (int)redDot;
        // Two enum names with the same numeric value log an error here, and the first registration
        // is kept.
        if (dicRedState.ContainsKey(redID))
        {
            Log.Error(string.Format("红点：{0} 已存在", redID));
            return;
        }
        #region 小技巧（解析Key中的层级关系存储为字典）
        // Example: id 20304 gives lastTwo 304, parentKey1 20000, lastOne 4 and parentKey2 20300.
        // This links 20000 to 20300 and 20300 to 20304, and a top-level id such as 20000 gets no
        // links.
        int lastTwo = redID % 10000;    //最后四位
        if (lastTwo > 0)
        {
            int parentKey1 = redID - lastTwo;
            // Errors are only logged, and the id is still linked and registered afterward.
            if (parentKey1 <= 0)
            {
                Log.Error(string.Format("红点：{0} 定义错误，无法解析出一级红点", redID));
            }
            int lastOne = lastTwo % 100;    //最后两位
            int parentKey2 = lastTwo - lastOne;
            if (parentKey2 <= 0)
            {
                Log.Error(string.Format("红点：{0}定义错误，无法解析出二级红点", redID));
            }
            // For a second-level id such as 20300, parentKey2 equals the id itself, so it is added
            // as a child of its top-level parent.
            parentKey2 += parentKey1;

            HashSet<int> two;
            if (dicRedLink.TryGetValue(parentKey1, out two))
            {
                two.Add(parentKey2);
            }
            else
            {
                two = new HashSet<int>();
                two.Add(parentKey2);
                dicRedLink.Add(parentKey1, two);
            }

            // A lastOne of 0 means a second-level id, so only the link to the top-level parent is
            // made.
            if (lastOne > 0)
            {
                HashSet<int> three;
                if (dicRedLink.TryGetValue(parentKey2, out three))
                {
                    three.Add(redID);
                }
                else
                {
                    three = new HashSet<int>();
                    three.Add(redID);
                    dicRedLink.Add(parentKey2, three);
                }
            }
        }
        #endregion

        // Every registered dot starts hidden.
        dicRedState.Add(redID, false);
    }
    /// <summary>
    /// 设置红点状态，并向上刷新父红点
    /// </summary>
    public void SetRed(ERedDot redDotId, bool state)
    {
        int Key = (int)redDotId;
        bool valueState;
        // Unknown ids are ignored, and setting the value a dot already has fires no events and
        // does no parent work.
        if (!dicRedState.TryGetValue(Key, out valueState))
        {
            return;
        }
        if (valueState == state)
        {
            return;
        }
        dicRedState[Key] = state;
        MEvent<ERedDot, bool> mEvent;
        if (dicEvent.TryGetValue(redDotId, out mEvent))
        {
            mEvent.Dispatch(redDotId, state);
        }

        // Parents are derived the same way as in InitRed, so 20304 maps to parentKey2 20300 and
        // parentKey1 20000.
        int lastTwo = Key % 10000;
        if (lastTwo > 0)
        {
            int parentKey1 = Key - lastTwo;
            int lastOne = lastTwo % 100;
            int parentKey2 = Key - lastOne;
            if (lastOne > 0)
            {
                bool parentState;
                if (!dicRedState.TryGetValue(parentKey2, out parentState))
                {
                    parentState = false;
                }
                bool newState = false;
                // Turning a child on forces the parent on, while turning it off needs a rescan
                // because a sibling may still be on.
                if (state)
                {
                    newState = true;
                }
                else
                {
                    HashSet<int> allChildren;
                    if (dicRedLink.TryGetValue(parentKey2, out allChildren))
                    {
                        foreach (var id in allChildren)
                        {
                            // Each child's state is read with the indexer, which throws for a
                            // child id that has no entry in dicRedState.
                            if (dicRedState[id])
                            {
                                newState = true;
                                break;
                            }
                        }
                    }
                }
                // The grandparent is recomputed only when the second-level parent actually
                // changed.
                if (newState != parentState)
                {
                    dicRedState[parentKey2] = newState;
                    MEvent<ERedDot, bool> parentEvent;
                    if (dicEvent.TryGetValue((ERedDot)parentKey2, out parentEvent))
                    {
                        parentEvent.Dispatch((ERedDot)parentKey2, newState);
                    }

                    //再递归下：
                    bool parentParentState = dicRedState[parentKey1];
                    // The top-level dot is on if the changed parent is on, and otherwise it is the
                    // OR of all its second-level children.
                    bool newParentParentState = false;
                    if (newState)
                    {
                        newParentParentState = true;
                    }
                    else
                    {
                        HashSet<int> allChildren;
                        if (dicRedLink.TryGetValue(parentKey1, out allChildren))
                        {
                            foreach (var id in allChildren)
                            {
                                if (dicRedState[id])
                                {
                                    newParentParentState = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (parentParentState != newParentParentState)
                    {
                        dicRedState[parentKey1] = newParentParentState;
                        MEvent<ERedDot, bool> parentParentEvent;
                        if (dicEvent.TryGetValue((ERedDot)parentKey1, out parentParentEvent))
                        {
                            parentParentEvent.Dispatch((ERedDot)parentKey1, newParentParentState);
                        }
                    }
                }
            }
            else
            {
                // For a second-level dot the direct parent is the top-level dot, so only one level
                // is recomputed.
                bool parentParentState = dicRedState[parentKey1];
                bool newParentParentState = false;
                if (state)
                {
                    newParentParentState = true;
                }
                else
                {
                    HashSet<int> allChildren;
                    if (dicRedLink.TryGetValue(parentKey1, out allChildren))
                    {
                        foreach (var id in allChildren)
                        {
                            if (dicRedState[id])
                            {
                                newParentParentState = true;
                                break;
                            }
                        }
                    }
                }
                if (parentParentState != newParentParentState)
                {
                    dicRedState[parentKey1] = newParentParentState;
                    MEvent<ERedDot, bool> parentParentEvent;
                    if (dicEvent.TryGetValue((ERedDot)parentKey1, out parentParentEvent))
                    {
                        parentParentEvent.Dispatch((ERedDot)parentKey1, newParentParentState);
                    }
                }
            }
        }

    }
    /// <summary>
    /// 获取一个红点是否显示
    /// </summary>
    public bool GetRed(ERedDot redDotId)
    {
        // The indexer throws for an id that has no state entry.
        return dicRedState[(int)redDotId];
    }
    /// <summary>
    /// 注册红点事件
    /// </summary>
    public MEventHandle RegistRedEvent(ERedDot redDotId, Action<ERedDot, bool> callBack)
    {
        MEvent<ERedDot, bool> mEvent = null;
        // Events are created on demand so listeners can register before any state change; SetRed
        // only dispatches for ids that have an event.
        if (!dicEvent.TryGetValue(redDotId, out mEvent))
        {
            mEvent = MEvent<ERedDot, bool>.Create();
            dicEvent.Add(redDotId, mEvent);
        }
        return mEvent.Add(callBack);
    }
    /// <summary>
    /// 注销红点事件
    /// </summary>
    public void UnRegistRedEvent(MEventHandle handle)
    {
        // Destroying the handle removes that one callback registration.
        handle.Destroy();
    }


    public MEvent<string, object> OnRedPointEvent;
    private Dictionary<string, Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint>> m_redPointInfoDic;

    private void OnRedPointCallback(byte[] data)
    {
        Proto_SC_RedPoint msg = NetManager.ReadMsg<Proto_SC_RedPoint>(data);
        if (msg != null)
        {
            // For a known uid and type, each stored dot with a matching Subtype takes the new
            // Status, along with the top-level Status. Dots whose Subtype is not yet stored are
            // not added, and the first message for a type is stored as it arrived.
            if (m_redPointInfoDic.TryGetValue(msg.KUid, out Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint> dic))
            {
                if (dic.ContainsKey(msg.Type))
                {
                    for (int i = 0; i < msg.Dots.Count; i++)
                    {
                        for (int j = 0; j < dic[msg.Type].Dots.Count; j++)
                        {
                            if (msg.Dots[i].Subtype == dic[msg.Type].Dots[j].Subtype)
                            {
                                dic[msg.Type].Dots[j].Status = msg.Dots[i].Status;
                            }
                        }
                    }
                    dic[msg.Type].Status = msg.Status;
                }
                else
                {
                    dic.Add(msg.Type, msg);
                }
            }
            else
            {
                Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint> redPointInfo = new Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint>();
                redPointInfo.Add(msg.Type, msg);
                m_redPointInfoDic.Add(msg.KUid, redPointInfo);
            }
        }
        // Listeners receive the incoming message, not the merged cached entry.
        OnRedPointEvent.Dispatch(msg.KUid, msg);
    }

    public Proto_SC_RedPoint GetRedPointInfoByType(PROTO_REDPOINT_TYPE rType, string uid)
    {
        // Returns null when either the uid or the type has not been cached.
        if (m_redPointInfoDic.TryGetValue(uid, out Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint> dic) && dic.TryGetValue(rType, out Proto_SC_RedPoint info))
        {
            return info;
        }
        return null;
    }

    public MEvent<CHAT_REDPOINT_TYPE> ChatRedPointEvent;
    public Dictionary<string, Dictionary<string, int>> mailRedPointStatus;//玩家+邮件ID
    private Dictionary<string, Dictionary<string, int>> friendNewMessageRedDot;//玩家id-好友id

    public Dictionary<string, int> GetFriendRedDotByUid(string uid)
    {
        // An empty dictionary is created on demand, so callers can add entries to the returned
        // dictionary directly.
        if (!friendNewMessageRedDot.ContainsKey(uid))
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            friendNewMessageRedDot.Add(uid, dic);
        }
        return friendNewMessageRedDot[uid];
    }

    public bool ShowFriendRedDot()
    {
        bool show1 = PlayerDataHolder.CheckHaveNewFriend();
        bool show2 = false;
        foreach (var item in friendNewMessageRedDot.Values)
        {
            // Any player having at least one entry counts, whatever the stored int values are.
            if (item.Count > 0)
            {
                show2 = true;
            }
        }
        return show1 || show2;
    }
}
