/*
 * Keeps a stack of reusable objects for each type, keyed by the hash code of the object's Type.
 * Push stores an instance unless an object with the same GetHashCode value is already recorded in
 * mDicRepeaAvoid, or that type's stack already holds ClassSingleCacheMaxCount items. Pop hands
 * back the most recently pushed instance and removes its record, so that instance can be pushed
 * again later. Spawn calls Pop and falls back to Activator when Pop returns null. Push and Pop do
 * their stack work under a lock on threadObj.
 */
using System;
using System.Collections.Generic;

namespace Hotfix.Core
{
    /// <summary>
    /// 类缓存，可以用于缓存Net协议
    /// </summary>
    public class ClassPool : SingletonExt<ClassPool>
    {
        /// <summary>
        /// 每种类的最大缓存量
        /// </summary>
        public static int ClassSingleCacheMaxCount = 50;

        /// <summary>
        /// Lock object shared by Push and Pop.
        /// </summary>
        private object threadObj;
        /// <summary>
        /// Maps a Type's hash code to a last-in-first-out stack of pooled instances of that type.
        /// </summary>
        private Dictionary<int, Stack<object>> mDicPool;
        /// <summary>
        /// Keys are the GetHashCode values of objects now sitting in a stack; an entry is added
        /// only after a successful push and removed by Pop.
        /// </summary>
        private Dictionary<int, bool> mDicRepeaAvoid;//防止重复添加导致的错误现象

        public ClassPool()
        {
            threadObj = new object();
            mDicPool = new Dictionary<int, Stack<object>>(10);
            mDicRepeaAvoid = new Dictionary<int, bool>(100);
        }

        /// <summary>
        /// 压入缓存类
        /// </summary>
        /// <param name="cls"></param>
        /// <returns>0-是否压入成功</returns>
        public bool Push(object cls)
        {
            // Identity here is the object's GetHashCode, so a pooled type that overrides
            // GetHashCode decides what counts as already pooled.
            int genHashCode = cls.GetHashCode();
            //注：防止重复压入变量，产生bug
            if (mDicRepeaAvoid.ContainsKey(genHashCode))
            {
                return false;
            }

            lock (threadObj)
            {
                int typeHashCode = cls.GetType().GetHashCode();

                Stack<object> stack = null;
                if (!mDicPool.TryGetValue(typeHashCode, out stack))
                {
                    // The new stack starts with half the cap as its capacity; for example, 50 >> 1
                    // gives 25.
                    stack = new Stack<object>(ClassSingleCacheMaxCount >> 1);
                    mDicPool.Add(typeHashCode, stack);
                }
                // When the stack is full the object is not kept and false is returned, so the
                // caller still owns it.
                if (stack.Count < ClassSingleCacheMaxCount)
                {
                    stack.Push(cls);
                    // The object is recorded only after it is actually stored, so a refused object
                    // can be offered again.
                    mDicRepeaAvoid.Add(genHashCode, true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取缓存类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Pop<T>() where T : class
        {
            return Pop(typeof(T)) as T;
        }

        /// <summary>
        /// 获取缓存类
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public object Pop(Type type)
        {
            lock (threadObj)
            {
                int typeHashCode = type.GetHashCode();
                Stack<object> stack;
                if (mDicPool.TryGetValue(typeHashCode, out stack))
                {
                    if (stack.Count > 0)
                    {
                        var cls = stack.Pop();
                        // Dropping the record lets the same instance be pushed back once the
                        // caller is done with it.
                        mDicRepeaAvoid.Remove(cls.GetHashCode());
                        return cls;
                    }
                }
                // Null means the type was never pushed or its stack is empty; Spawn relies on this
                // to create a new instance.
                return null;
            }
        }

        /// <summary>
        /// 获取一个实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Spawn<T>() where T : class, new()
        {
            var cls = Pop(typeof(T)) as T;
            if (cls != null)
            {
                return cls;
            }
            else
            {
                // A pooled instance is returned as it was pushed, with no reset here; only an
                // empty pool leads to a fresh object.
                return Activator.CreateInstance<T>();
            }
        }

        /// <summary>
        /// 获取一个实例
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public object Spawn(Type type)
        {
            var cls = Pop(type);
            if (cls == null)
            {
                cls = Activator.CreateInstance(type);
            }

            return cls;
        }

        /// <summary>
        /// 移除某个类型的缓存
        /// </summary>
        /// <param name="type"></param>
        public void ClearByType(Type type)
        {
            // Removes the type's whole stack; the next Push of that type creates a new empty
            // stack.
            int typeHashCode = type.GetHashCode();
            if (mDicPool.ContainsKey(typeHashCode))
            {
                mDicPool.Remove(typeHashCode);
            }
        }

        /// <summary>
        /// 移除某个type的所有缓存物件哈希值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void ClearByType<T>() where T : class
        {
            ClearByType(typeof(T));
        }

        /// <summary>
        /// 销毁部分数据类
        /// </summary>
        public void Destroy()
        {
            // Drops the reference to every pooled stack at once.
            mDicPool = null;
        }
    }
}
