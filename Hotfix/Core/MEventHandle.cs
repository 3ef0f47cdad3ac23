/*
 * Represents one subscription: a list node holding the callback, its event and the ids that Remove
 * checks. Destroy hands the node to its event's Remove while it has one, and otherwise only clears
 * its own fields.
 */
namespace Hotfix.Core
{
    public class MEventHandle
    {
        // 重新设置监听事件是否有效
        public bool isValid;
        // 触发事件的索引id
        public int eventId { get; private set; }
        // prev指针
        internal MEventHandle prev;
        // next指针
        internal MEventHandle next;
        // 回调方法
        internal object callBack;
        // 所属事件的标识id
        internal int identyId;
        // eventbase
        internal MEventBase eventBase;
        private MEventHandle() { }
        internal static MEventHandle Get(int eventid, int identyid)
        {
            MEventHandle result = new MEventHandle();
            result.isValid = true;
            result.identyId = identyid;
            result.eventId = eventid;
            return result;
        }
        /// <summary>
        /// 销毁自己
        /// </summary>
        public void Destroy()
        {
            // eventBase is null once the event has unlinked, cleaned or destroyed the handle.
            if (eventBase != null)
            {
                eventBase.Remove(this);
            }
            else
            {
                callBack = null;
                prev = null;
                next = null;
                isValid = false;
            }
        }
    }
}
