/*
 * Implements seven- and eight-argument events that keep callbacks in MEventBase's doubly linked
 * handle list and call them in list order on Dispatch. Create gives each event a fresh id and two
 * empty deferral lists. Add appends and AddFirst prepends a handle, or queues it in waitAdd while
 * a dispatch runs. When the walk ends, Dispatch links the queued handles and then unlinks those
 * Remove queued in waitRemove, so a callback can subscribe or unsubscribe without breaking the
 * walk.
 */
using System;
using System.Collections.Generic;
namespace Hotfix.Core
{
    /// <summary>
    /// A handle whose linking was put off because it was added during a dispatch; isLast is true
    /// for Add (append) and false for AddFirst (prepend).
    /// </summary>
    internal struct WaitAddInfo
    {
        internal bool isLast;
        internal MEventHandle handle;
    }

    public sealed class MEvent<T1, T2, T3, T4, T5, T6, T7> : MEventBase
    {
        // 创建一个EventBase对象
        public static MEvent<T1, T2, T3, T4, T5, T6, T7> Create()
        {
            MEvent<T1, T2, T3, T4, T5, T6, T7> result = new MEvent<T1, T2, T3, T4, T5, T6, T7>();
            // SpawnId is shared by all event types. Zero is skipped because Remove and Clean reset
            // a handle's identyId to 0, so a handle reset that way can never match a live event
            // again.
            if ((++MEventBase.SpawnId) == 0)
            {
                MEventBase.SpawnId++;
            }
            result.identyId = MEventBase.SpawnId;
            if (result.waitRemove == null)
            {
                result.waitAdd = new List<WaitAddInfo>(5);
            }
            if (result.waitRemove == null)
            {
                result.waitRemove = new List<MEventHandle>(5);
            }
            // eventId and identyId take the same SpawnId value.
            result.eventId = MEventBase.SpawnId;
            result.isDestroyed = false;
            result.Count = 0;
            return result;
        }


        private MEvent()
        {
        }

        // 添加一个回调
        // 添加至wait队列中的回调只有再下次执行时才会触发,也就是说如果添加了一个回调A到wait队列中,只会在下次执行EventHandle时触发
        public MEventHandle Add(Action<T1, T2, T3, T4, T5, T6, T7> callBack)
        {
            if (callBack == null)
            {
                return null;
            }
            MEventHandle handle = MEventHandle.Get(eventId, identyId);
            handle.callBack = callBack;
            handle.eventBase = this;
            // During a dispatch the handle is returned at once but only queued; it is linked after
            // the current walk and first fires on the next Dispatch.
            if (isRunning)
            {
                WaitAddInfo info = new WaitAddInfo();
                info.isLast = true;
                info.handle = handle;
                waitAdd.Add(info);
                return handle;
            }

            addHandle(handle, true);
            return handle;
        }

        // 添加一个回调
        // 添加至wait队列中的回调只有再下次执行时才会触发,也就是说如果添加了一个回调A到wait队列中,只会在下次执行EventHandle时触发
        public MEventHandle AddFirst(Action<T1, T2, T3, T4, T5, T6, T7> callBack)
        {
            if (callBack == null)
            {
                return null;
            }
            MEventHandle handle = MEventHandle.Get(eventId, identyId);
            handle.callBack = callBack;
            handle.eventBase = this;
            if (isRunning)
            {
                WaitAddInfo info = new WaitAddInfo();
                info.isLast = false;
                info.handle = handle;
                // Queued prepends are applied in queue order, so AddFirst of A and then B during
                // one dispatch leaves B ahead of A.
                waitAdd.Add(info);
                return handle;
            }

            addHandle(handle, false);
            return handle;
        }

        // 通知
        public void Dispatch(T1 ary1, T2 ary2, T3 ary3, T4 ary4, T5 ary5, T6 ary6, T7 ary7)
        {
            // An event with no linked handles returns without touching isRunning or the queues.
            if (Count == 0)
            {
                return;
            }
            MEventHandle handle = first;
            isRunning = true;
            // The isRunning check lets Clean or Destroy, called from a callback, stop the walk;
            // handles removed mid-walk stay linked but invalid, so they are skipped instead of
            // unlinked.
            while (handle != null && isRunning)
            {
                if (handle.isValid)
                {
                    (handle.callBack as Action<T1, T2, T3, T4, T5, T6, T7>).Invoke(ary1, ary2, ary3, ary4, ary5, ary6, ary7);
                }
                handle = handle.next;
            }
            isRunning = false;
            // Adds are flushed before removes so that a handle added and removed in the same
            // dispatch is linked first; removing it while still unlinked would set first and last
            // to null and drop Count. The null check covers Destroy from a callback, which nulls
            // both lists.
            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, max = waitAdd.Count; i < max; i++)
                {
                    WaitAddInfo info = waitAdd[i];
                    addHandle(info.handle, info.isLast);
                }
                waitAdd.Clear();
            }
            if (waitRemove != null && waitRemove.Count > 0)
            {
                for (int i = 0, max = waitRemove.Count; i < max; i++)
                {
                    // isRunning is now false, so Remove unlinks for real; a handle queued twice is
                    // skipped the second time because the first call set its identyId to 0.
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
    /// <summary>
    /// Works like the seven-argument event, with callbacks that take eight arguments.
    /// </summary>
    public sealed class MEvent<T1, T2, T3, T4, T5, T6, T7, T8> : MEventBase
    {
        // 创建一个EventBase对象
        public static MEvent<T1, T2, T3, T4, T5, T6, T7, T8> Create()
        {
            MEvent<T1, T2, T3, T4, T5, T6, T7, T8> result = new MEvent<T1, T2, T3, T4, T5, T6, T7, T8>();
            if ((++MEventBase.SpawnId) == 0)
            {
                MEventBase.SpawnId++;
            }
            result.identyId = MEventBase.SpawnId;
            if (result.waitRemove == null)
            {
                result.waitAdd = new List<WaitAddInfo>(5);
            }
            if (result.waitRemove == null)
            {
                result.waitRemove = new List<MEventHandle>(5);
            }
            result.eventId = MEventBase.SpawnId;
            result.isDestroyed = false;
            result.Count = 0;
            return result;
        }


        private MEvent()
        {
        }

        // 添加一个回调
        // 添加至wait队列中的回调只有再下次执行时才会触发,也就是说如果添加了一个回调A到wait队列中,只会在下次执行EventHandle时触发
        public MEventHandle Add(Action<T1, T2, T3, T4, T5, T6, T7, T8> callBack)
        {
            if (callBack == null)
            {
                return null;
            }
            MEventHandle handle = MEventHandle.Get(eventId, identyId);
            handle.callBack = callBack;
            handle.eventBase = this;
            if (isRunning)
            {
                WaitAddInfo info = new WaitAddInfo();
                info.isLast = true;
                info.handle = handle;
                waitAdd.Add(info);
                return handle;
            }

            // Outside a dispatch the handle is linked at the tail at once and counted.
            addHandle(handle, true);
            return handle;
        }

        // 添加一个回调
        // 添加至wait队列中的回调只有再下次执行时才会触发,也就是说如果添加了一个回调A到wait队列中,只会在下次执行EventHandle时触发
        public MEventHandle AddFirst(Action<T1, T2, T3, T4, T5, T6, T7, T8> callBack)
        {
            if (callBack == null)
            {
                return null;
            }
            MEventHandle handle = MEventHandle.Get(eventId, identyId);
            handle.callBack = callBack;
            handle.eventBase = this;
            if (isRunning)
            {
                WaitAddInfo info = new WaitAddInfo();
                info.isLast = false;
                info.handle = handle;
                waitAdd.Add(info);
                return handle;
            }

            addHandle(handle, false);
            return handle;
        }

        // 通知
        public void Dispatch(T1 ary1, T2 ary2, T3 ary3, T4 ary4, T5 ary5, T6 ary6, T7 ary7, T8 ary8)
        {
            if (Count == 0)
            {
                return;
            }
            MEventHandle handle = first;
            isRunning = true;
            // As in the seven-argument Dispatch, the walk ends early if a callback calls Clean or
            // Destroy.
            while (handle != null && isRunning)
            {
                if (handle.isValid)
                {
                    (handle.callBack as Action<T1, T2, T3, T4, T5, T6, T7, T8>).Invoke(ary1, ary2, ary3, ary4, ary5, ary6, ary7, ary8);
                }
                handle = handle.next;
            }
            isRunning = false;
            // Pending adds are linked before pending removes are applied.
            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, max = waitAdd.Count; i < max; i++)
                {
                    WaitAddInfo info = waitAdd[i];
                    addHandle(info.handle, info.isLast);
                }
                waitAdd.Clear();
            }
            if (waitRemove != null && waitRemove.Count > 0)
            {
                for (int i = 0, max = waitRemove.Count; i < max; i++)
                {
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
}
