/*
 * Keeps, for each event type, a list of callbacks that take a GameEvent, and invokes them
 * synchronously when an event of that type is sent. A set of MEvent fields is created alongside it
 * at construction. The SendEvent overloads build or take a GameEvent and pass it straight to
 * DispatchEvent; DelayTime is stored on the event but not read by this dispatch. GameEvent is a
 * struct carrying a delay and an object array of parameters.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;

public class EventCenter : SingletonExt<EventCenter>
{
    public void SendEvent(EnumEventType mType, float delayTime, params object[] mParams)
    {
        var mEvent = new GameEvent();
        mEvent.Params = mParams;
        mEvent.DelayTime = delayTime;

        SendEvent(mType, mEvent);
    }

    /// <summary>
    /// The default GameEvent has DelayTime 0 and null Params, so listeners must handle a missing
    /// parameter array.
    /// </summary>
    public void SendEvent(EnumEventType mType, GameEvent mEvent = default(GameEvent))
    {
        DispatchEvent(mType, mEvent);
    }

    public void RegisterListener(EnumEventType mType, Action<GameEvent> callback)
    {
        List<Action<GameEvent>> mList = null;
        if (eventDic.TryGetValue(mType, out mList))
        {
            // There is no duplicate check: registering the same callback twice makes it run twice
            // per event, and UnRegisterListener removes one occurrence at a time.
            mList.Add(callback);
        }
        else
        {
            mList = new List<Action<GameEvent>>();
            mList.Add(callback);
            eventDic.Add(mType, mList);
        }
    }

    public void UnRegisterListener(EnumEventType mType, Action<GameEvent> callback)
    {
        List<Action<GameEvent>> mList = null;
        if (eventDic.TryGetValue(mType, out mList))
        {
            mList.Remove(callback);
        }
    }

    private void DispatchEvent(EnumEventType mType, GameEvent mEvent)
    {
        List<Action<GameEvent>> mList = null;
        if (eventDic.TryGetValue(mType, out mList))
        {
            // Iterating from the end lets a listener unregister itself during dispatch without
            // skipping others; as a result, listeners run newest first.
            for (int i = mList.Count - 1; i >= 0; i--)
            {
                mList[i].Invoke(mEvent);
            }
        }
    }

    /// <summary>
    /// Stays true after every listener is removed, since empty lists are kept in the dictionary;
    /// only Clear or Init remove keys.
    /// </summary>
    public bool ContainEvent(EnumEventType mType)
    {
        return eventDic.ContainsKey(mType);
    }

    private Dictionary<EnumEventType, List<Action<GameEvent>>> eventDic = new Dictionary<EnumEventType, List<Action<GameEvent>>>();

    public void Clear()
    {
        var enumerator = eventDic.GetEnumerator();

        while (enumerator.MoveNext())
        {
            enumerator.Current.Value.Clear();
        }
        eventDic.Clear();
    }

    public void Init()
    {
        eventDic = new Dictionary<EnumEventType, List<Action<GameEvent>>>();
    }

    public void Update()
    {

    }

    public MEvent UpdateBeat = MEvent.Create();
    public MEvent FixedUpdateBeat = MEvent.Create();
    public MEvent LateUpdateBeat = MEvent.Create();
    public MEvent<ENRER_GAME_TYPE> EnrerGame = MEvent<ENRER_GAME_TYPE>.Create();
    public MEvent ExitBattle = MEvent.Create();
    public MEvent EnterBattle = MEvent.Create();


    //主题变化
    public MEvent<SCREEN_TYPE> ScreenTransiton = MEvent<SCREEN_TYPE>.Create();
    public MEvent<SCREEN_EFFECT_TYPE> ScreenEffect = MEvent<SCREEN_EFFECT_TYPE>.Create();

    public MEvent<int> BeginLoadMap = MEvent<int>.Create();
    public MEvent<int> EndLoadMap = MEvent<int>.Create();


    public MEvent OnDisconnect = MEvent.Create();
    public MEvent OnConnect = MEvent.Create();

    public void Destroy()
    {

    }

}

public struct GameEvent
{
    public GameEvent(float mDelay, params object[] mParams)
    {
        DelayTime = mDelay;
        Params = mParams;
    }
    public float DelayTime
    {
        get;
        set;
    }

    public object[] Params
    {
        get;
        set;
    }
}
