/*
 * Workers on background threads take files from the front of a shared waiting queue, run load up
 * to each file's retry limit and put every outcome on the finished queue. The update method,
 * registered with UpdateEvents, drains that queue on the main thread, calls each file's callback,
 * reports progress and, once no worker is left, fires the task's callback. Per-file byte counts
 * are summed into loadedSize through setLoaded. Nothing loads until Start, and Dispose makes
 * workers stop at their next check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;

/// <summary>
/// Downloads files over HTTP on worker threads. A file whose .meta says Loading resumes from the bytes
/// already on disk (Range request); each file is tried up to its maxTryLoadTimes. Progress, each file's
/// callback and the final callback run on the main thread's frames.
/// </summary>
public class DownLoadTask
{
    private static readonly HttpClient client = new HttpClient(new HttpClientHandler
    {
        ServerCertificateCustomValidationCallback = (message, cert, chain, errors) => FileUtil.forbidenSSLCertificate || errors == System.Net.Security.SslPolicyErrors.None
    });

    private readonly List<DownLoadFileInfo> files;
    /// <summary>
    /// Holds the files that no worker has taken yet; it is locked for every read or change, since
    /// workers and the main thread both touch it.
    /// </summary>
    private readonly LinkedList<DownLoadFileInfo> waiting;
    private Action<bool, DownLoadTask> completeCallBack;
    private Action<float> progressCallBack;
    private readonly int threadCount;
    private readonly int limitSpeed;
    private readonly bool stopOnFail;
    private readonly Queue<KeyValuePair<bool, DownLoadFileInfo>> finished = new Queue<KeyValuePair<bool, DownLoadFileInfo>>();
    private volatile bool disposed;
    private volatile bool paused;
    private bool failed;
    /// <summary>
    /// Counts the workers still in their loop; update treats zero as the sign that no further
    /// results can arrive.
    /// </summary>
    private int runningThreads;
    private long loadedSize;

    public long TotalFileSize { get; private set; }
    public long LoadedSize => Interlocked.Read(ref loadedSize);
    public int LoadedCount { get; private set; }
    public int TotalLoadCount => files.Count;

    public DownLoadTask(DownLoadFileInfo file, Action<bool, DownLoadTask> completeCallBack, Action<float> progressCallBack)
        : this(new List<DownLoadFileInfo> { file }, completeCallBack, progressCallBack)
    {
    }

    /// <param name="limitSpeed">Bytes per second for the whole task, 0 for no limit.</param>
    /// <param name="stopOnFail">Stop the other files once one has failed all its tries.</param>
    public DownLoadTask(List<DownLoadFileInfo> files, Action<bool, DownLoadTask> completeCallBack, Action<float> progressCallBack, int threadCount = 3, int limitSpeed = 0, bool stopOnFail = true)
    {
        this.files = files;
        waiting = new LinkedList<DownLoadFileInfo>(files);
        this.completeCallBack = completeCallBack;
        this.progressCallBack = progressCallBack;
        // At least one worker and never more workers than files: 2 files with the default 3 gives
        // 2 threads, and an empty list still gets 1, which finds the queue empty and exits.
        this.threadCount = Math.Max(1, Math.Min(threadCount, files.Count));
        this.limitSpeed = limitSpeed;
        this.stopOnFail = stopOnFail;
        RefreshTotalSize();
    }

    /// <summary> Sums the sizes; a file of unknown size is asked for its length. </summary>
    public void RefreshTotalSize()
    {
        long total = 0;
        foreach (var file in files)
        {
            // Only unknown sizes (zero or less) are asked for. A missing Content-Length sets 0 and
            // an exception keeps the old value, so such a file adds at most 0 to the total.
            if (file.fileSize <= 0)
            {
                try
                {
                    using (var response = client.Send(new HttpRequestMessage(HttpMethod.Head, requestUrl(file))))
                        file.fileSize = response.Content.Headers.ContentLength ?? 0;
                }
                catch (Exception)
                {
                }
            }
            total += file.fileSize;
        }
        TotalFileSize = total;
    }

    public void Start()
    {
        // Set before any thread starts, so update never sees zero while workers are still starting
        // up.
        runningThreads = threadCount;
        for (int i = 0; i < threadCount; i++)
            new Thread(run) { IsBackground = true }.Start();
        UpdateEvents.Register(update);
    }

    /// <summary>
    /// Workers check this between buffer reads and sleep in 50 ms steps until Resume; the response
    /// stays open meanwhile.
    /// </summary>
    public void Pause() => paused = true;

    public void Resume() => paused = false;

    /// <summary> Moves a waiting file to the front of the queue. </summary>
    public void UrgentLoad(DownLoadFileInfo file, int priority)
    {
        lock (waiting)
        {
            if (waiting.Remove(file))
                waiting.AddFirst(file);
        }
    }

    /// <summary> Moves a waiting file back to the end of the queue. </summary>
    public void CancelUrgentLoad(DownLoadFileInfo file)
    {
        lock (waiting)
        {
            if (waiting.Remove(file))
                waiting.AddLast(file);
        }
    }

    /// <summary>
    /// Loads a file again from the start (it loaded but proved broken): it no longer counts as
    /// loaded and goes first in the queue.
    /// </summary>
    public void ForceReload(DownLoadFileInfo file)
    {
        if (disposed)
            return;
        // A file that already finished is taken out of LoadedCount, so update can count it again
        // when this load ends.
        if (file.EFileDownLoadState == EFileDownLoadState.Complete)
            LoadedCount--;
        setLoaded(file, 0);
        if (file.metaFile != null)
        {
            // Marking the meta NotLoad stops load from resuming, since it only appends when the
            // meta says Loading.
            file.metaFile.fileState = EFileState.NotLoad;
            file.metaFile.SaveData();
        }
        file.EFileDownLoadState = EFileDownLoadState.Set;
        lock (waiting)
            waiting.AddFirst(file);
        // The new worker is counted before it starts, because the other workers may already have
        // left their loops after emptying the queue.
        Interlocked.Increment(ref runningThreads);
        new Thread(run) { IsBackground = true }.Start();
    }

    private static string requestUrl(DownLoadFileInfo file)
    {
        return file.needEncryptUrl ? FileUtil.GetUrl(file.url) : file.url;
    }

    private void run()
    {
        while (!disposed)
        {
            DownLoadFileInfo file;
            lock (waiting)
            {
                // Once any file has used up its tries and stopOnFail is set, every worker stops
                // taking new files, and files left in the queue get no finished entry.
                if (waiting.Count == 0 || (failed && stopOnFail))
                    break;
                file = waiting.First.Value;
                waiting.RemoveFirst();
            }
            bool ok = false;
            // A maxTryLoadTimes of 0 or less still gives one try, and Dispose ends the retries
            // after the current try.
            for (int i = 0; i < Math.Max(1, file.maxTryLoadTimes) && !ok && !disposed; i++)
                ok = load(file);
            lock (finished)
            {
                if (!ok)
                    failed = true;
                finished.Enqueue(new KeyValuePair<bool, DownLoadFileInfo>(ok, file));
            }
        }
        Interlocked.Decrement(ref runningThreads);
    }

    private bool load(DownLoadFileInfo file)
    {
        long before = file.loadedSize;
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file.savePath));
            long offset = 0;
            // Resumes only when the meta says a load was cut off and part of the file is on disk;
            // the length on disk becomes the start of the Range.
            if (file.metaFile != null && file.metaFile.fileState == EFileState.Loading && File.Exists(file.savePath))
                offset = new FileInfo(file.savePath).Length;
            if (file.metaFile != null)
            {
                file.metaFile.fileState = EFileState.Loading;
                file.metaFile.SaveData();
            }
            var request = new HttpRequestMessage(HttpMethod.Get, requestUrl(file));
            if (offset > 0)
                request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(offset, null);
            using (var response = client.Send(request, HttpCompletionOption.ResponseHeadersRead))
            {
                // A server that ignores the Range and answers 200 sends the whole file, so offset
                // drops to 0 and the file is recreated rather than appended to.
                if (response.StatusCode != HttpStatusCode.PartialContent)
                    offset = 0;
                if (!response.IsSuccessStatusCode)
                    return false;
                setLoaded(file, offset);
                file.EFileDownLoadState = EFileDownLoadState.Loading;
                using (var input = response.Content.ReadAsStream())
                using (var output = new FileStream(file.savePath, offset > 0 ? FileMode.Append : FileMode.Create))
                {
                    var buffer = new byte[65536];
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    long read = 0;
                    int count;
                    while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        while (paused && !disposed)
                            Thread.Sleep(50);
                        if (disposed)
                            return false;
                        output.Write(buffer, 0, count);
                        read += count;
                        setLoaded(file, offset + read);
                        if (limitSpeed > 0)
                        {
                            // Each thread gets limitSpeed / threadCount bytes per second and
                            // sleeps until its bytes so far would have taken that long. With
                            // limitSpeed 300000, 3 threads and 65536 bytes read after 100 ms, the
                            // target is 65536*1000*3/300000 = 655 ms, so the thread sleeps 555 ms.
                            long wait = read * 1000 * threadCount / limitSpeed - watch.ElapsedMilliseconds;
                            if (wait > 0)
                                Thread.Sleep((int)wait);
                        }
                    }
                }
            }
            if (file.metaFile != null)
            {
                file.metaFile.fileState = EFileState.CachedComplete;
                file.metaFile.SaveData();
            }
            file.EFileDownLoadState = EFileDownLoadState.Complete;
            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning("Download failed: " + file.url + " " + e.Message);
            setLoaded(file, before);
            file.EFileDownLoadState = EFileDownLoadState.Failed;
            return false;
        }
    }

    private void setLoaded(DownLoadFileInfo file, long size)
    {
        // Adds only the change: raising a file from 1000 to 5000 adds 4000, and lowering it from
        // 1000 to 0 subtracts 1000.
        Interlocked.Add(ref loadedSize, size - file.loadedSize);
        file.loadedSize = size;
    }

    private void update()
    {
        // Read before the queue is drained, so results a worker adds after this read are still
        // handled before the task can end.
        bool done = Volatile.Read(ref runningThreads) == 0;
        // The task ends a frame after its last file's callback, which may still load a file again.
        bool processed = false;
        while (true)
        {
            KeyValuePair<bool, DownLoadFileInfo> item;
            lock (finished)
            {
                if (finished.Count == 0)
                    break;
                item = finished.Dequeue();
            }
            processed = true;
            if (item.Key)
                LoadedCount++;
            item.Value.completeCallBack?.Invoke(item.Key, item.Value);
            if (disposed)
                return;
        }
        // Uses bytes when the total size is known and the file count otherwise: 3 of 4 files gives
        // 0.75 when no sizes are known.
        progressCallBack?.Invoke(TotalFileSize > 0 ? Math.Min(1f, (float)LoadedSize / TotalFileSize) : (float)LoadedCount / Math.Max(1, files.Count));
        // A frame that handled any result never ends the task, whatever done says.
        if (disposed || !done || processed)
            return;
        UpdateEvents.UnRegister(update);
        var callBack = completeCallBack;
        completeCallBack = null;
        // Success needs no failed file and every file counted, so a file left in the queue by
        // stopOnFail leaves LoadedCount short.
        callBack?.Invoke(!failed && LoadedCount == files.Count, this);
    }

    public void Dispose()
    {
        // Workers notice this at their next loop check or chunk. A load cut off this way ends as a
        // failed try, and its finished entry is never handled because update is already
        // unregistered.
        disposed = true;
        UpdateEvents.UnRegister(update);
        completeCallBack = null;
        progressCallBack = null;
    }
}
