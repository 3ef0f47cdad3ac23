/*
 * Seven sealed event types, one for each callback arity from none to six arguments, each keep a
 * chain of MEventHandle nodes from MEventBase and call them in turn on Dispatch. Create is the
 * only way to get an instance: it stamps the event with the next value of the static SpawnId
 * counter, which the one non-generic base shares across every arity, and readies the two wait
 * lists. Add and AddFirst wrap a callback in a handle from MEventHandle.Get, tagged with the
 * event's ids, and either link it at once or, while a dispatch is walking the chain, queue it in
 * waitAdd. Dispatch walks from first through next, calling each valid handle, then links the
 * queued additions and applies the queued removals.
 */
using Hotfix.Core;
using System;
using System.Collections.Generic;

namespace Hotfix.Core
{
    /// <summary>
    /// 注:
    /// 1、仅User类层级的内存会使用到该结构，范围限 太多匿名函数需要管理的情况;
    /// 2、Global层级的内存，如果不管理直接API(如OpenUI, Preload等)，具体看每个API实现内部是由哪个MEvent进行管理的
    /// </summary>
    public sealed class MEvent : MEventBase
    {
        /// <summary>
        /// 创建事件实例;
        /// 视全局事件参数进行对应构造
        /// </summary>
        public static MEvent Create()
        {
            // The constructor is private, so Create is the only way to get an instance of this
            // type.
            MEvent classInfo = new MEvent();
            // SpawnId is a static counter reached through the non-generic MEventBase, so every
            // arity draws from one sequence. When the increment lands on 0 it is stepped once
            // more, so Create never stamps an event with 0.
            if (++SpawnId == 0)
            {
                ++SpawnId;
            }
            // identyId and eventId both take this same value, and each handle made by Add or
            // AddFirst carries the pair.
            classInfo.identyId = SpawnId;
            // Both wait lists are made only while waitRemove is still null, each with room for
            // five entries before it grows.
            if (classInfo.waitRemove == null) { classInfo.waitAdd = new List<WaitAddInfo>(5); }
            if (classInfo.waitRemove == null) { classInfo.waitRemove = new List<MEventHandle>(5); }
            classInfo.eventId = SpawnId;
            // The event starts live and empty; while Count is 0, Dispatch returns before calling
            // anything.
            classInfo.isDestroyed = false;
            classInfo.Count = 0;

            return classInfo;
        }

        /// <summary>
        /// 构造函数
        /// 1、Action参数类型不同的多处调用不同;
        /// </summary>
        private MEvent() { }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle Add(Action callBack)
        {
            // A null callback gets no handle: the call returns null, so a caller that keeps the
            // handle to remove it later must allow for null.
            if (callBack == null) { return null; }

            // The handle keeps a link back to this event through eventBase as well as the two ids.
            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // Dispatch sets isRunning for the length of its walk. The handle is then queued with
            // isLast true rather than linked, so the chain does not change under the walk; it is
            // returned at once but is not called in the current pass.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = true;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                // Outside a dispatch the handle joins the chain at once, with the same isLast
                // value the queue would have kept.
                addHandle(newHandle, true);
                return newHandle;
            }
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle AddFirst(Action callBack)
        {
            // AddFirst differs from Add only in the flag: it passes isLast false, both to
            // addHandle and into the queue.
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            if (isRunning)
            {
                // A queued entry keeps its flag, so an AddFirst made from inside a callback still
                // takes the false path when Dispatch drains waitAdd.
                WaitAddInfo waitInfo;
                waitInfo.isLast = false;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, false);
                return newHandle;
            }
        }

        /// <summary>
        /// 派发事件，该参数与MEvent构造方法愿一直
        /// </summary>
        public void Dispatch()
        {
            // Nothing is called with no handles; waitAdd needs no draining here, since Add and
            // AddFirst queue only while a pass runs.
            if (Count == 0) { return; }
            var cur = first;
            // isRunning is set before the first call, so any Add or AddFirst made from inside a
            // callback goes to waitAdd instead of the chain.
            isRunning = true;
            // The walk ends early once isRunning turns false. A nested Dispatch on this same
            // event, made from a callback, clears it as it ends, so the outer walk stops after
            // that callback returns.
            while (cur != null && isRunning)
            {
                // A handle whose isValid is false stays in the chain but is skipped.
                if (cur.isValid)
                {
                    (cur.callBack as Action).Invoke();
                }
                // next is read only after the callback returns, so the current node must still be
                // linked at that point.
                cur = cur.next;
            }
            isRunning = false;

            // Queued additions are linked in the order they were queued. Example: with A and B
            // added, Add(C) from inside A leaves this pass calling A then B; C is linked here, and
            // the next Dispatch calls A, B, C.
            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, count = waitAdd.Count; i < count; i++)
                {
                    var waitInfo = waitAdd[i];
                    addHandle(waitInfo.handle, waitInfo.isLast);
                }
                waitAdd.Clear();
            }
            // Queued removals go through Remove after the additions are linked, so a handle added
            // and then removed within one pass is first linked and then taken out.
            if (waitRemove != null && waitRemove.Count > 0)
            {
                for (int i = 0, count = waitRemove.Count; i < count; i++)
                {
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
}




namespace Hotfix.Core
{
    /// <summary>
    /// MEvent 方法的实现
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    public sealed class MEvent<T1> : MEventBase
    {
        /// <summary>
        /// 创建事件实例;
        /// 视全局事件参数进行对应构造
        /// </summary>
        public static MEvent<T1> Create()
        {
            // A MEvent<T1> takes its id from the same SpawnId sequence as a plain MEvent, so
            // Create never gives two events of any arity the same value until the counter comes
            // round again.
            MEvent<T1> classInfo = new MEvent<T1>();
            if (++SpawnId == 0)
            {
                ++SpawnId;
            }
            classInfo.identyId = SpawnId;
            // On an instance made just above, waitRemove is still null, so both lists are created
            // here.
            if (classInfo.waitRemove == null) { classInfo.waitAdd = new List<WaitAddInfo>(5); }
            if (classInfo.waitRemove == null) { classInfo.waitRemove = new List<MEventHandle>(5); }
            classInfo.eventId = SpawnId;
            // Count starts at 0, so a Dispatch before any Add returns at once.
            classInfo.isDestroyed = false;
            classInfo.Count = 0;

            return classInfo;
        }

        /// <summary>
        /// 构造函数
        /// 1、Action参数类型不同的多处调用不同;
        /// </summary>
        private MEvent() { }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle Add(Action<T1> callBack)
        {
            // Returns null with nothing queued or linked when the callback is missing.
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // While a pass is running the handle waits in waitAdd and first hears the next
            // Dispatch, not the one in progress.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = true;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                // The isLast value true is what separates Add from AddFirst, which passes false.
                addHandle(newHandle, true);
                return newHandle;
            }
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle AddFirst(Action<T1> callBack)
        {
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // Mid-dispatch, the handle waits in waitAdd with isLast false until the walk ends.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = false;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, false);
                return newHandle;
            }
        }

        /// <summary>
        /// 派发事件，该参数与MEvent构造方法愿一直
        /// </summary>
        public void Dispatch(T1 ary1)
        {
            // An event with no handles returns here without touching isRunning or the wait lists.
            if (Count == 0) { return; }
            var cur = first;
            isRunning = true;
            while (cur != null && isRunning)
            {
                // callBack is held as a general delegate; handles made by this class hold an
                // Action<T1>, which the cast recovers before the argument is passed on.
                if (cur.isValid)
                {
                    (cur.callBack as Action<T1>).Invoke(ary1);
                }
                // The next node is taken after the callback, so a handle that the callback queues
                // for removal is still walked past normally.
                cur = cur.next;
            }
            isRunning = false;

            // Draining waitAdd after isRunning is false lets addHandle link straight into the
            // chain.
            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, count = waitAdd.Count; i < count; i++)
                {
                    var waitInfo = waitAdd[i];
                    addHandle(waitInfo.handle, waitInfo.isLast);
                }
                waitAdd.Clear();
            }
            if (waitRemove != null && waitRemove.Count > 0)
            {
                // The count is taken once before the loop, so only removals queued before draining
                // began are applied here.
                for (int i = 0, count = waitRemove.Count; i < count; i++)
                {
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
}





namespace Hotfix.Core
{
    /// <summary>
    /// MEvent 方法的实现
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    public sealed class MEvent<T1, T2> : MEventBase
    {
        /// <summary>
        /// 创建事件实例;
        /// 视全局事件参数进行对应构造
        /// </summary>
        public static MEvent<T1, T2> Create()
        {
            // As in each arity, Create is the only way to make a MEvent<T1, T2>, since the
            // constructor is private.
            MEvent<T1, T2> classInfo = new MEvent<T1, T2>();
            if (++SpawnId == 0)
            {
                // Skipping 0 keeps 0 free of any id stamped by Create.
                ++SpawnId;
            }
            classInfo.identyId = SpawnId;
            if (classInfo.waitRemove == null) { classInfo.waitAdd = new List<WaitAddInfo>(5); }
            if (classInfo.waitRemove == null) { classInfo.waitRemove = new List<MEventHandle>(5); }
            classInfo.eventId = SpawnId;
            classInfo.isDestroyed = false;
            classInfo.Count = 0;

            return classInfo;
        }

        /// <summary>
        /// 构造函数
        /// 1、Action参数类型不同的多处调用不同;
        /// </summary>
        private MEvent() { }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle Add(Action<T1, T2> callBack)
        {
            // A null callback yields a null handle and leaves the chain and Count untouched.
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // The handle is queued while a pass is running and joins the chain when that pass
            // ends.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = true;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, true);
                return newHandle;
            }
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle AddFirst(Action<T1, T2> callBack)
        {
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // AddFirst during a pass queues the handle with isLast false, to be linked after the
            // walk.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = false;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, false);
                return newHandle;
            }
        }

        /// <summary>
        /// 派发事件，该参数与MEvent构造方法愿一直
        /// </summary>
        public void Dispatch(T1 ary1, T2 ary2 = default)
        {
            // The second argument is optional: Dispatch(x) passes default(T2) to every handle, for
            // example 0 for an int or null for a reference type.
            if (Count == 0) { return; }
            var cur = first;
            isRunning = true;
            while (cur != null && isRunning)
            {
                // Only valid handles are called, each with the same two arguments in the order
                // given.
                if (cur.isValid)
                {
                    (cur.callBack as Action<T1, T2>).Invoke(ary1, ary2);
                }
                cur = cur.next;
            }
            isRunning = false;

            // Additions made by callbacks are linked before the removals run, in queue order.
            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, count = waitAdd.Count; i < count; i++)
                {
                    var waitInfo = waitAdd[i];
                    addHandle(waitInfo.handle, waitInfo.isLast);
                }
                waitAdd.Clear();
            }
            if (waitRemove != null && waitRemove.Count > 0)
            {
                for (int i = 0, count = waitRemove.Count; i < count; i++)
                {
                    // Each queued handle goes through the same Remove a caller would use, now that
                    // no walk is in progress.
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
}




namespace Hotfix.Core
{
    /// <summary>
    /// MEvent 方法的实现
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="T3"></typeparam>
    public sealed class MEvent<T1, T2, T3> : MEventBase
    {
        /// <summary>
        /// 创建事件实例;
        /// 视全局事件参数进行对应构造
        /// </summary>
        public static MEvent<T1, T2, T3> Create()
        {
            // Creating the event also resets isDestroyed, so a fresh instance is live from the
            // start.
            MEvent<T1, T2, T3> classInfo = new MEvent<T1, T2, T3>();
            if (++SpawnId == 0)
            {
                ++SpawnId;
            }
            classInfo.identyId = SpawnId;
            if (classInfo.waitRemove == null) { classInfo.waitAdd = new List<WaitAddInfo>(5); }
            if (classInfo.waitRemove == null) { classInfo.waitRemove = new List<MEventHandle>(5); }
            classInfo.eventId = SpawnId;
            classInfo.isDestroyed = false;
            classInfo.Count = 0;

            return classInfo;
        }

        /// <summary>
        /// 构造函数
        /// 1、Action参数类型不同的多处调用不同;
        /// </summary>
        private MEvent() { }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle Add(Action<T1, T2, T3> callBack)
        {
            // No handle comes back for a null callback.
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // A handle added while a pass is running is held in waitAdd; the current pass still
            // calls only the handles that were linked when it began.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = true;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, true);
                return newHandle;
            }
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle AddFirst(Action<T1, T2, T3> callBack)
        {
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // Like Add, this defers linking while a dispatch is in progress.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = false;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, false);
                return newHandle;
            }
        }

        /// <summary>
        /// 派发事件，该参数与MEvent构造方法愿一直
        /// </summary>
        public void Dispatch(T1 ary1, T2 ary2, T3 ary3)
        {
            // Dispatch needs at least one handle counted in Count before it sets isRunning.
            if (Count == 0) { return; }
            var cur = first;
            isRunning = true;
            // Each step checks both the node and isRunning, so the pass can end before the last
            // handle.
            while (cur != null && isRunning)
            {
                if (cur.isValid)
                {
                    (cur.callBack as Action<T1, T2, T3>).Invoke(ary1, ary2, ary3);
                }
                cur = cur.next;
            }
            // From here on, Add and AddFirst link directly again.
            isRunning = false;

            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, count = waitAdd.Count; i < count; i++)
                {
                    var waitInfo = waitAdd[i];
                    addHandle(waitInfo.handle, waitInfo.isLast);
                }
                waitAdd.Clear();
            }
            if (waitRemove != null && waitRemove.Count > 0)
            {
                for (int i = 0, count = waitRemove.Count; i < count; i++)
                {
                    // Removal is deferred to this point so the walk never meets a chain altered
                    // mid-pass through waitRemove.
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
}




namespace Hotfix.Core
{
    /// <summary>
    /// MEvent 方法的实现
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="T3"></typeparam>
    /// <typeparam name="T4"></typeparam>
    public sealed class MEvent<T1, T2, T3, T4> : MEventBase
    {
        /// <summary>
        /// 创建事件实例;
        /// 视全局事件参数进行对应构造
        /// </summary>
        public static MEvent<T1, T2, T3, T4> Create()
        {
            // Same stamping as the other arities: one new id from SpawnId serves as both identyId
            // and eventId.
            MEvent<T1, T2, T3, T4> classInfo = new MEvent<T1, T2, T3, T4>();
            if (++SpawnId == 0)
            {
                ++SpawnId;
            }
            classInfo.identyId = SpawnId;
            if (classInfo.waitRemove == null) { classInfo.waitAdd = new List<WaitAddInfo>(5); }
            if (classInfo.waitRemove == null) { classInfo.waitRemove = new List<MEventHandle>(5); }
            classInfo.eventId = SpawnId;
            classInfo.isDestroyed = false;
            classInfo.Count = 0;

            return classInfo;
        }

        /// <summary>
        /// 构造函数
        /// 1、Action参数类型不同的多处调用不同;
        /// </summary>
        private MEvent() { }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle Add(Action<T1, T2, T3, T4> callBack)
        {
            // Returns null for a missing callback.
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // Queued with isLast true while a pass is running; linked after the walk.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = true;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, true);
                return newHandle;
            }
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle AddFirst(Action<T1, T2, T3, T4> callBack)
        {
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // Queued with isLast false while a pass is running; linked after the walk.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = false;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, false);
                return newHandle;
            }
        }

        /// <summary>
        /// 派发事件，该参数与MEvent构造方法愿一直
        /// </summary>
        public void Dispatch(T1 ary1, T2 ary2, T3 ary3, T4 ary4)
        {
            // With Count 0 this returns before any work.
            if (Count == 0) { return; }
            var cur = first;
            isRunning = true;
            while (cur != null && isRunning)
            {
                // A handle invalidated earlier in the pass is skipped when the walk reaches it.
                if (cur.isValid)
                {
                    (cur.callBack as Action<T1, T2, T3, T4>).Invoke(ary1, ary2, ary3, ary4);
                }
                cur = cur.next;
            }
            // Clearing isRunning before draining makes addHandle link the queued handles into the
            // chain.
            isRunning = false;

            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, count = waitAdd.Count; i < count; i++)
                {
                    var waitInfo = waitAdd[i];
                    addHandle(waitInfo.handle, waitInfo.isLast);
                }
                waitAdd.Clear();
            }
            if (waitRemove != null && waitRemove.Count > 0)
            {
                for (int i = 0, count = waitRemove.Count; i < count; i++)
                {
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
}




namespace Hotfix.Core
{
    /// <summary>
    /// MEvent 方法的实现
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="T3"></typeparam>
    /// <typeparam name="T4"></typeparam>
    /// <typeparam name="T5"></typeparam>
    public sealed class MEvent<T1, T2, T3, T4, T5> : MEventBase
    {
        /// <summary>
        /// 创建事件实例;
        /// 视全局事件参数进行对应构造
        /// </summary>
        public static MEvent<T1, T2, T3, T4, T5> Create()
        {
            // The five-argument event is built the same way as the others and draws from the
            // shared SpawnId counter.
            MEvent<T1, T2, T3, T4, T5> classInfo = new MEvent<T1, T2, T3, T4, T5>();
            if (++SpawnId == 0)
            {
                ++SpawnId;
            }
            classInfo.identyId = SpawnId;
            if (classInfo.waitRemove == null) { classInfo.waitAdd = new List<WaitAddInfo>(5); }
            if (classInfo.waitRemove == null) { classInfo.waitRemove = new List<MEventHandle>(5); }
            classInfo.eventId = SpawnId;
            classInfo.isDestroyed = false;
            classInfo.Count = 0;

            return classInfo;
        }

        /// <summary>
        /// 构造函数
        /// 1、Action参数类型不同的多处调用不同;
        /// </summary>
        private MEvent() { }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle Add(Action<T1, T2, T3, T4, T5> callBack)
        {
            // A null callback is refused with a null result.
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // Handles added during a dispatch join the chain only after that dispatch finishes.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = true;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, true);
                return newHandle;
            }
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle AddFirst(Action<T1, T2, T3, T4, T5> callBack)
        {
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // AddFirst during a pass waits in waitAdd with isLast false.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = false;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, false);
                return newHandle;
            }
        }

        /// <summary>
        /// 派发事件，该参数与MEvent构造方法愿一直
        /// </summary>
        public void Dispatch(T1 ary1, T2 ary2, T3 ary3, T4 ary4, T5 ary5)
        {
            // Returns without calling anything when no handle is counted.
            if (Count == 0) { return; }
            var cur = first;
            isRunning = true;
            while (cur != null && isRunning)
            {
                if (cur.isValid)
                {
                    (cur.callBack as Action<T1, T2, T3, T4, T5>).Invoke(ary1, ary2, ary3, ary4, ary5);
                }
                cur = cur.next;
            }
            // The walk is over, so the queued changes below can be applied.
            isRunning = false;

            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, count = waitAdd.Count; i < count; i++)
                {
                    var waitInfo = waitAdd[i];
                    addHandle(waitInfo.handle, waitInfo.isLast);
                }
                waitAdd.Clear();
            }
            if (waitRemove != null && waitRemove.Count > 0)
            {
                for (int i = 0, count = waitRemove.Count; i < count; i++)
                {
                    // Queued removals are applied once, then the list is cleared for the next
                    // pass.
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
}




namespace Hotfix.Core
{
    /// <summary>
    /// MEvent 方法的实现
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="T3"></typeparam>
    /// <typeparam name="T4"></typeparam>
    /// <typeparam name="T5"></typeparam>
    /// <typeparam name="T6"></typeparam>
    public sealed class MEvent<T1, T2, T3, T4, T5, T6> : MEventBase
    {
        /// <summary>
        /// 创建事件实例;
        /// 视全局事件参数进行对应构造
        /// </summary>
        public static MEvent<T1, T2, T3, T4, T5, T6> Create()
        {
            // The six-argument event, the widest here, also gets its id from the shared counter.
            MEvent<T1, T2, T3, T4, T5, T6> classInfo = new MEvent<T1, T2, T3, T4, T5, T6>();
            if (++SpawnId == 0)
            {
                ++SpawnId;
            }
            classInfo.identyId = SpawnId;
            if (classInfo.waitRemove == null) { classInfo.waitAdd = new List<WaitAddInfo>(5); }
            if (classInfo.waitRemove == null) { classInfo.waitRemove = new List<MEventHandle>(5); }
            classInfo.eventId = SpawnId;
            classInfo.isDestroyed = false;
            classInfo.Count = 0;

            return classInfo;
        }

        /// <summary>
        /// 构造函数
        /// 1、Action参数类型不同的多处调用不同;
        /// </summary>
        private MEvent() { }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle Add(Action<T1, T2, T3, T4, T5, T6> callBack)
        {
            // A null callback gives a null handle.
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // Mid-dispatch additions are queued in waitAdd and linked when the walk ends.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = true;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, true);
                return newHandle;
            }
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="callBack"></param>
        public MEventHandle AddFirst(Action<T1, T2, T3, T4, T5, T6> callBack)
        {
            if (callBack == null) { return null; }

            var newHandle = MEventHandle.Get(eventId, identyId);
            newHandle.callBack = callBack;
            newHandle.eventBase = this;

            // AddFirst mid-dispatch queues the handle with isLast false.
            if (isRunning)
            {
                WaitAddInfo waitInfo;
                waitInfo.isLast = false;
                waitInfo.handle = newHandle;
                waitAdd.Add(waitInfo);
                return newHandle;
            }
            else
            {
                addHandle(newHandle, false);
                return newHandle;
            }
        }

        /// <summary>
        /// 派发事件，该参数与MEvent构造方法愿一直
        /// </summary>
        public void Dispatch(T1 ary1, T2 ary2, T3 ary3, T4 ary4, T5 ary5, T6 ary6)
        {
            // Returns at once when no handles are counted.
            if (Count == 0) { return; }
            var cur = first;
            isRunning = true;
            // The pass ends early if isRunning is cleared, as when a nested Dispatch on this same
            // event finishes inside a callback.
            while (cur != null && isRunning)
            {
                if (cur.isValid)
                {
                    (cur.callBack as Action<T1, T2, T3, T4, T5, T6>).Invoke(ary1, ary2, ary3, ary4, ary5, ary6);
                }
                cur = cur.next;
            }
            // Ends the pass; later Add and AddFirst calls link directly.
            isRunning = false;

            if (waitAdd != null && waitAdd.Count > 0)
            {
                for (int i = 0, count = waitAdd.Count; i < count; i++)
                {
                    var waitInfo = waitAdd[i];
                    // Each queued handle is linked with the flag it was queued with.
                    addHandle(waitInfo.handle, waitInfo.isLast);
                }
                waitAdd.Clear();
            }
            if (waitRemove != null && waitRemove.Count > 0)
            {
                for (int i = 0, count = waitRemove.Count; i < count; i++)
                {
                    // Queued removals are applied last, after the queued additions.
                    Remove(waitRemove[i]);
                }
                waitRemove.Clear();
            }
        }
    }
}
