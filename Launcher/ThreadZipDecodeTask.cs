using System;
using System.Threading;

/// <summary>
/// Unpacks a zip on a worker thread; progress and completion are called from that thread.
/// </summary>
public class ThreadZipDecodeTask
{

    public ThreadZipDecodeTask(string zipPath, string toPath, string password, Action<float> progressCallBack, Action completeCallBack)
    {
        new Thread(() =>
        {
            try
            {
                ZipUtil.DecomparessFile(zipPath, toPath, (name, done, total) => progressCallBack?.Invoke((float)done / total), password);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Unzip failed: " + zipPath + " " + e.Message);
            }
            completeCallBack?.Invoke();
        }) { IsBackground = true }.Start();
    }
}
