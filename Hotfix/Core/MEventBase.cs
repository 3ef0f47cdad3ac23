/*
 * Holds the state that every MEvent shares: a doubly linked handle list from first to last with
 * its Count, the deferral queues that MEvent fills during a dispatch, and the flags that guard
 * them. addHandle and Remove keep first, last and Count in step, and Remove defers itself while
 * isRunning is true. Clean empties the event but leaves it usable. Destroy also sets isDestroyed,
 * after which every method here returns at once.
 */
using System.Collections.Generic;
namespace Hotfix.Core
{
    public abstract class MEventBase
    {
        /// <summary>
        /// Create raises this once per event, skipping 0.
        /// </summary>
        protected static int SpawnId = 0;
        /// <summary>
        /// 添加一个callback时会给他设置一对ids：eventId,identyId
        /// eventId：当前eventbase的id
        /// identyId：eventbase中MEventHandle对象的willadd或waitremove队列独特的id
        /// 当做删除操作的时候需要传入一个handle做为参数，会检测该handle是否符合id条件，不符合不执行
        /// </summary>
        protected int identyId;
        /// <summary>
        /// eventId：当前eventbase的id
        /// identyId：eventbase中MEventHandle对象的willadd或waitremove队列独特的id
        /// 当做删除操作的时候需要传入一个handle做为参数，会检测该handle是否符合id条件，不符合不执行
        /// </summary>
        protected int eventId;
        protected MEventHandle first;
        protected MEventHandle last;
        internal List<WaitAddInfo> waitAdd;
        protected List<MEventHandle> waitRemove;
        /// <summary>
        /// True only while Dispatch walks the list; Clean and Destroy reset it to end that walk.
        /// </summary>
        protected bool isRunning;
        protected bool isDestroyed;
        /// <summary>
        /// 当前回调事件数量
        /// </summary>
        public int Count { get; internal set; }
        /// <summary>
        /// 添加一个回调事件
        /// </summary>
        protected void addHandle(MEventHandle handle, bool islast)
        {
            if (isDestroyed)
            {
                return;
            }
            // 当没有回调时
            if (Count == 0)
            {
                // An empty list takes the handle as both ends; its own prev and next stay null as
                // MEventHandle.Get left them.
                first = last = handle;
            }
            else
            {
                if (islast)
                {
                    last.next = handle;
                    handle.prev = last;
                    last = handle;
                }
                else
                {
                    handle.next = first;
                    first.prev = handle;
                    first = handle;
                }
            }
            Count++;
        }
        /// <summary>
        /// 从事件队列中移除对应handle
        /// </summary>
        public void Remove(MEventHandle handle)
        {
            // The id check turns away handles of other events and handles already removed or
            // cleaned, whose identyId is 0; calling Remove twice on one handle unlinks it once.
            if (handle == null || handle.identyId != identyId || isDestroyed)
            {
                return;
            }
            if (isRunning)
            {
                handle.isValid = false;
                waitRemove.Add(handle);
            }
            else
            {
                MEventHandle prev = handle.prev;
                MEventHandle next = handle.next;
                // 切断指针
                handle.prev = null;
                handle.next = null;
                handle.identyId = 0;
                handle.isValid = false;
                handle.callBack = null;
                handle.eventBase = null;
                // A handle with no prev was the head, so first moves to its successor; likewise
                // last moves back when next is null.
                if (prev != null)
                {
                    prev.next = next;
                }
                else
                {
                    first = next;
                }
                if (next != null)
                {
                    next.prev = prev;
                }
                else
                {
                    last = prev;
                }
                Count--;
                if (Count < 0)
                {
                    Count = 0;
                }
            }
        }
        /// <summary>
        /// 清理内部全部事件
        /// </summary>
        public void Clean()
        {
            if (isDestroyed)
            {
                return;
            }
            // Clearing isRunning and every next pointer ends a dispatch in progress.
            isRunning = false;
            MEventHandle handle = first;
            while (handle != null)
            {
                MEventHandle nextHandle = handle.next;
                // 切断指针
                handle.prev = null;
                handle.next = null;
                handle.identyId = 0;
                handle.isValid = false;
                handle.callBack = null;
                handle.eventBase = null;
                handle = nextHandle;
            }
            first = null;
            last = null;
            Count = 0;
            for (int i = 0; i < waitAdd.Count; i++)
            {
                // Queued handles are never linked now; zeroing identyId makes a later Remove of
                // them do nothing.
                waitAdd[i].handle.identyId = 0;
            }
            waitAdd.Clear();
            waitRemove.Clear();
        }
        /// <summary>
        /// 销毁自己
        /// </summary>
        public void Destroy()
        {
            if (isDestroyed)
            {
                return;
            }
            // Handles keep their identyId here, but Remove ignores them because isDestroyed is
            // set.
            isDestroyed = true;
            isRunning = false;
            MEventHandle handle = first;
            while (handle != null)
            {
                MEventHandle nextHandle = handle.next;
                // 切断指针
                handle.prev = null;
                handle.next = null;
                handle.isValid = false;
                handle.callBack = null;
                handle.eventBase = null;
                handle = nextHandle;
            }
            first = null;
            last = null;
            Count = 0;
            waitAdd = null;
            waitRemove = null;
        }
    }
}
