/*
 * Caches arrays keyed by their exact length, each length holding a TStack of arrays. Rent takes an
 * exact match first and, when greaterThreshold is above 0, any cached array up to that many
 * elements longer; otherwise it allocates. Return files the array under its length; once the
 * cached total reaches maxCacheCount, the bucket popped least recently is dropped whole. Emptied
 * stacks wait in a queue for reuse as new buckets.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ant 渲染器用的数组对象池
/// </summary>
public class AntRenderArrayPool<T>
{
    /// <summary>
    /// 不同尺寸的键值对数据，每个 Value 对应一个栈，存储了数组对象
    /// </summary>
    private Dictionary<int, TStack<T>> buckets;
    /// <summary>
    /// 对象除以 逆转为 0 时的优化阀值，数值越大越容易增加混淆，最大不应该高于最大键值*0.5
    /// </summary>
    private int greaterThreshold;
    /// <summary>
    /// 空闲栈
    /// </summary>
    private Queue<TStack<T>> queueIdleStack;
    /// <summary>
    /// 最大缓存数量
    /// </summary>
    private int maxCacheCount;
    /// <summary>
    /// 当前缓存数量
    /// </summary>
    private int curCacheCount;
    public AntRenderArrayPool(int greaterThreshold, int maxCacheCount)
    {
        this.greaterThreshold = greaterThreshold;
        this.maxCacheCount = maxCacheCount;

        curCacheCount = 0;
        buckets = new Dictionary<int, TStack<T>>();
        queueIdleStack = new Queue<TStack<T>>();
    }
    /// <summary>
    /// 申请指定长度的数组
    /// </summary>
    /// <param name="size">数组长度</param>
    /// <returns></returns>
    public T[] Rent(int size)
    {
        TStack<T> stack;
        //直接匹配
        if (buckets.TryGetValue(size, out stack) && stack.Count > 0)
        {
            T[] ary = stack.Pop();
            curCacheCount--;
            // An emptied bucket is removed so lookups and eviction only see non-empty stacks.
            if (stack.Count == 0)
            {
                buckets.Remove(size);
                queueIdleStack.Enqueue(stack);
            }
            return ary;
        }
        //暂时只匹配大于的情况
        if (greaterThreshold > 0)
        {
            // Example: size 100 with threshold 32 accepts any bucket keyed 100 to 132; the first
            // one found in dictionary order is used, so the array may be longer than requested.
            int samllerSize = size + greaterThreshold;
            foreach (KeyValuePair<int, TStack<T>> item in buckets)
            {
                int key = item.Key;
                if (key >= size && key <= samllerSize && item.Value.Count > 0)
                {
                    TStack<T> ts = item.Value;
                    T[] ary = ts.Pop();
                    curCacheCount--;
                    if (ts.Count == 0)
                    {
                        buckets.Remove(key);
                        queueIdleStack.Enqueue(ts);
                    }
                    return ary;
                }
            }
        }
        return new T[size];
    }
    public void Return(T[] ary)
    {
        if (ary == null)
        {
            return;
        }
        // Eviction happens before the push and removes a whole bucket at once.
        if (curCacheCount >= maxCacheCount)
        {
            //执行清理
            clearLongNoUse();
        }
        int size = ary.Length;
        TStack<T> stack;
        if (!buckets.TryGetValue(size, out stack))
        {
            stack = getIdleStack();
            buckets[size] = stack;
        }
        stack.Push(ary);
        curCacheCount++;
    }
    private TStack<T> getIdleStack()
    {
        if (queueIdleStack.Count > 0)
        {
            return queueIdleStack.Dequeue();
        }
        return new TStack<T>();
    }
    /// <summary>
    /// 尝试清理长时间未被访问的数据
    /// </summary>
    private void clearLongNoUse()
    {
        float maxNoUseTime = float.MinValue;
        int key = -1;
        TStack<T> currentStack = null;
        float time = Time.realtimeSinceStartup;
        foreach (KeyValuePair<int, TStack<T>> item in buckets)
        {
            // preUseTime is only set by Pop, so a bucket never rented from holds 0 and counts as
            // the longest unused.
            if (time - item.Value.preUseTime > maxNoUseTime)
            {
                maxNoUseTime = time - item.Value.preUseTime;
                key = item.Key;
                currentStack = item.Value;
            }
        }
        if (currentStack != null)
        {
            buckets.Remove(key);
            // The dropped arrays leave the count and are no longer referenced by the pool; the
            // stack itself is kept for reuse.
            curCacheCount -= currentStack.Count;
            currentStack.Clear();
            queueIdleStack.Enqueue(currentStack);
        }
    }
}
/// <summary>
///  封装的栈
/// </summary>
class TStack<T>
{
    private Stack<T[]> stack;
    /// <summary>
    /// Time of the last Pop, in seconds since startup, read by eviction.
    /// </summary>
    public float preUseTime { get; private set; }//上次使用时间
    public TStack()
    {
        stack = new Stack<T[]>();
    }
    public int Count
    {
        get { return stack.Count; }
    }
    public T[] Pop()
    {
        //记录使用时间
        preUseTime = Time.realtimeSinceStartup;
        return stack.Pop();
    }
    public void Push(T[] ary)
    {
        stack.Push(ary);
    }
    public void Clear()
    {
        stack.Clear();
    }
}
