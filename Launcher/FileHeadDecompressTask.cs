/*
 * Runs a list of decompression items on a small pool of worker threads and reports combined
 * progress from the main update loop. The constructor sums each item's total size. Start launches
 * the threads and registers update with UpdateEvents. Each thread claims the next item index under
 * a lock, runs that item's Start, and counts itself finished when no items are left. Each frame,
 * update re-sums every item's progressFileSize and reports the fraction. Once every started thread
 * has counted itself finished, update unregisters, disposes the task and invokes the completion
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// 多线程解压任务
/// </summary>
public class FileHeadDecompressTask
{
    /// <summary>
    /// Created in Start; guards curTaskIndex and curFinishThreadCount, which the worker threads
    /// share.
    /// </summary>
    private object lockObj;

    /// <summary>
    /// 需要解压的总大小
    /// </summary>
    private float totalSize;

    /// <summary>
    /// 当前已完成的大小
    /// </summary>
    private float curFinishSize;

    /// <summary>
    /// curTaskIndex starts at -1, so the first locked increment claims item 0.
    /// </summary>
    private List<FileHeadDecompressItem> listTaskItems;
    private int totalTaskCount;
    private int curTaskIndex;

    private Action<float> progressCallBack;
    private Action completeCallBack;

    private EDeCompressState state;

    /// <summary>
    /// 最大线程数量
    /// </summary>
    private int maxThreadCount;

    /// <summary>
    /// 已经结束的线程数量
    /// </summary>
    private int curFinishThreadCount;

    /// <summary>
    /// Held only while threads may still be running; update nulls it before calling Dispose, so
    /// finished threads are not aborted.
    /// </summary>
    private List<Thread> listThreads;

    public FileHeadDecompressTask(List<FileHeadDecompressItem> listTaskItems, int maxThreadCount)
    {
        // A null or empty list leaves totalTaskCount at 0, which Start treats as immediate
        // completion.
        if (listTaskItems == null || listTaskItems.Count == 0)
        {
            totalTaskCount = 0;
            return;
        }

        this.listTaskItems = listTaskItems;

        totalSize = 0f;
        for (int i = 0, max = listTaskItems.Count; i < max; i++)
        {
            totalSize += listTaskItems[i].totalFileSize;
        }
        // If every item reports size 0, the divisor becomes float.MaxValue, so update reports 0
        // rather than dividing by zero.
        if (totalSize == 0f)
        {
            totalSize = float.MaxValue;
        }

        state = EDeCompressState.Idle;
        totalTaskCount = this.listTaskItems.Count;
        curTaskIndex = -1;
        curFinishThreadCount = 0;
        curFinishSize = 0f;
        // Caps the thread count at the item count (for example, 6 requested with 4 items gives 4
        // threads). The finish check in update compares against this same number, so it must equal
        // the number of threads actually started.
        this.maxThreadCount = Mathf.Min(maxThreadCount, this.listTaskItems.Count);
    }

    /// <summary>
    /// 开始解压
    /// </summary>
    public void Start(Action<float> progressCallBack, Action completeCallBack)
    {
        if (state != EDeCompressState.Idle)
        {
            return;
        }

        if (totalTaskCount == 0)
        {
            if (completeCallBack != null)
            {
                completeCallBack();
            }
            return;
        }

        this.progressCallBack = progressCallBack;
        this.completeCallBack = completeCallBack;
        // The lock is created before any thread starts, so every worker sees a non-null lock
        // object.
        lockObj = new object();
        state = EDeCompressState.DeCompressing;

        listThreads = new List<Thread>(maxThreadCount);
        for (int i = 0; i < maxThreadCount; i++)
        {
            var thread = new Thread(threadDecompress);
            listThreads.Add(thread);
            thread.Start();
        }

        // The update callback runs on the main thread, so the progress and completion callbacks
        // fire there rather than on a worker.
        UpdateEvents.Register(update);
    }

    private void update()
    {
        // Recomputed from zero each frame because workers advance each item's progressFileSize.
        // For example, items at 30 and 20 out of a total of 100 report 0.5.
        curFinishSize = 0f;
        for (int i = 0; i < totalTaskCount; i++)
        {
            curFinishSize += listTaskItems[i].progressFileSize;
        }

        if (progressCallBack != null)
        {
            progressCallBack(curFinishSize / totalSize);
        }

        //所有线程都结束则代表解压完成
        if (curFinishThreadCount >= maxThreadCount)
        {
            // Unregistered first so the completion path runs only once.
            UpdateEvents.UnRegister(update);
            listThreads = null;
            // The callback is copied before Dispose because Dispose sets completeCallBack to null.
            var tempCallBack = completeCallBack;
            Dispose();
            tempCallBack();
        }
    }

    /// <summary>
    /// 线程中依次领取任务进行解压
    /// </summary>
    private void threadDecompress()
    {
        // This unlocked read only decides whether to try again; the real claim is the locked
        // increment. With 3 items, the increments yield 0, 1 and 2, then 3 and higher, which give
        // a null item and make each thread break.
        while (curTaskIndex < totalTaskCount)
        {
            FileHeadDecompressItem item = null;
            lock (lockObj)
            {
                curTaskIndex++;
                if (curTaskIndex < totalTaskCount)
                {
                    item = listTaskItems[curTaskIndex];
                }
            }

            if (item == null)
            {
                break;
            }
            // Runs outside the lock so several items decompress in parallel.
            item.Start();
        }

        // Each thread adds itself exactly once, whether its loop ended by the condition or by the
        // break.
        lock (lockObj)
        {
            curFinishThreadCount++;
        }
    }

    /// <summary>
    /// Can run more than once: after a first call, listThreads is null and the remaining steps only
    /// clear references and unregister.
    /// </summary>
    public void Dispose()
    {
        if (listThreads != null)
        {
            for (int i = 0, max = listThreads.Count; i < max; i++)
            {
                listThreads[i].Abort();
            }
            listThreads = null;
        }

        listTaskItems = null;
        lockObj = null;
        UpdateEvents.UnRegister(update);
        progressCallBack = null;
        completeCallBack = null;
    }
}
