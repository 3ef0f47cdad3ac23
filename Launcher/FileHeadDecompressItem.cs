/*
 * Decompresses one downloaded archive described by a FileHead into a destination folder, retrying
 * failed attempts. On success it marks the MetaFile as Completed and saves it. Start chooses
 * SevenZipUtil for a single file or ZipUtil for a group, based on fileSaveType. Both paths run
 * synchronously on the caller's thread and sleep between retries. Progress callbacks update
 * progressFileSize, which callers can read against totalFileSize.
 */
using System.IO;
using System.Threading;
using UnityEngine;

public class FileHeadDecompressItem
{
    public FileHead fileHead;

    public float totalFileSize { get; private set; }
    public float progressFileSize { get; private set; }

    public MetaFile srcMetaFile { get; private set; }
    public EDeCompressState state { get; private set; }

    private string dstFolderPath;
    private string srcFilePath;

    /// <summary>
    /// curTimes counts attempts of the current operation; saveMetaFile resets it to 1 for its own
    /// save retries.
    /// </summary>
    private int maxTryTimes = 1;
    private int curTimes;

    public FileHeadDecompressItem(FileHead fileHead, MetaFile srcMetaFile, string dstFolderPath = null, int tryTimes = 3)
    {
        this.fileHead = fileHead;
        this.srcMetaFile = srcMetaFile;
        maxTryTimes = tryTimes; curTimes = 0;
        // Drops the meta file's last extension to find the archive: "a/b.bundle.meta" becomes
        // "a/b.bundle". The default destination is that archive's folder.
        srcFilePath = Path.ChangeExtension(srcMetaFile.metaPath, null);

        this.dstFolderPath = string.IsNullOrEmpty(dstFolderPath) ? Path.GetDirectoryName(srcFilePath) : dstFolderPath;

        totalFileSize = 0;
        for (int i = 0, count = fileHead.subAssets.Count; i < count; i++)
        {
            totalFileSize += fileHead.subAssets[i].fileSize;
        }
        // Keeps totalFileSize above zero even when every sub-asset reports size 0.
        if (totalFileSize == 0)
        {
            totalFileSize = 0.001f;
        }
        // Relies on EFileState order: any state below Completed starts Idle with no progress;
        // otherwise the item is already Complete.
        if (srcMetaFile.fileState < EFileState.Completed)
        {
            state = EDeCompressState.Idle;
            progressFileSize = 0;
        }
        else
        {
            state = EDeCompressState.Complete;
            progressFileSize = totalFileSize;
        }
    }
    public void Start()
    {
        // Does nothing unless the item is Idle and the archive file exists. fileSaveType values
        // other than SingleFile and GroupFile are ignored.
        if (state != EDeCompressState.Idle) return;
        if (!File.Exists(srcFilePath)) return;
        if (fileHead.fileSaveType == EFileSaveType.SingleFile)
        {
            decompressSingleFile();
        }
        else if (fileHead.fileSaveType == EFileSaveType.GroupFile)
        {
            decompressGroupFile();
        }
    }

    private void decompressSingleFile()
    {
        curTimes++;
        // Uses only the first sub-asset, placed by its file name directly in dstFolderPath.
        string path = Path.Combine(dstFolderPath, Path.GetFileName(fileHead.subAssets[0].relativeFilePath));
        try
        {
            SevenZipUtil.DecompressFile(srcFilePath, path, onSingleDecompressProgress);
        }
        catch (System.Exception e)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // With tryTimes 3, attempts run as curTimes 1, 2 and 3 through recursion, and the
            // third failure only logs. The log's curTimes + 1 is the number of the next attempt.
            if (curTimes < maxTryTimes)
            {
                Debug.LogError($"解压文件:{srcFilePath}；； 异常:{e.Message}；； 第{curTimes + 1}次尝试；； 堆栈：{e.StackTrace}  ");
                Thread.Sleep(100);
                decompressSingleFile();
            }
            else
            {
                Debug.LogError($"解压文件:{srcFilePath}；； 异常:{e.Message}；；在尝试 {curTimes} 次后最终解压还是失败了；； 堆栈：{e.StackTrace}  ");
            }
            return;
        }
        if (curTimes > 1)
        {
            Debug.LogWarning($"解压文件：{srcFilePath} 第 {curTimes} 次解压成功~！");
        }
        progressFileSize = totalFileSize;
        saveMetaFile();
    }

    private void onSingleDecompressProgress(float progress)
    {
        progressFileSize = totalFileSize * progress;
    }

    private void decompressGroupFile()
    {
        curTimes++;
        try
        {
            ZipUtil.DecomparessFile(srcFilePath, dstFolderPath, onGroupDecompressProgress);
        }
        catch (System.Exception e)
        {
            for (int j = 0, count = fileHead.subAssets.Count; j < count; j++)
            {
                string curFilePath = Path.Combine(srcFilePath, fileHead.subAssets[j].relativeFilePath);
                FileUtil.DeleteFile(curFilePath);
            }
            if (curTimes < maxTryTimes)
            {
                Debug.LogError($"解压文件:{srcFilePath}；； 异常:{e.Message}；； 第{curTimes + 1}次尝试；； 堆栈：{e.StackTrace}  ");
                Thread.Sleep(100);
                // Retries through Start, which proceeds because state is still Idle.
                Start();
            }
            else
            {
                Debug.LogError($"解压文件:{srcFilePath}；； 异常:{e.Message}；；在尝试 {curTimes} 次后最终解压还是失败了；； 堆栈：{e.StackTrace}  ");
            }
            return;
        };
        if (curTimes > 1)
        {
            Debug.LogWarning($"解压文件：{srcFilePath} 第 {curTimes} 次解压成功~！");
        }

        progressFileSize = totalFileSize;
        saveMetaFile();
    }

    private void onGroupDecompressProgress(string fileName, long curSize, long totalSize)
    {
        // Uses float division, so a totalSize of 0 gives NaN or infinity instead of throwing.
        float progress = (float)curSize / totalSize;
        progressFileSize = totalFileSize * progress;
    }

    private void saveMetaFile()
    {
        curTimes = 1;
        srcMetaFile.fileState = EFileState.Completed;
        if (!srcMetaFile.SaveData())
        {
            Debug.LogError("存储Meta文件：" + srcMetaFile.metaPath + " 时出错~！");
            // After the first failed save, up to maxTryTimes more saves are tried 20 ms apart, so
            // tryTimes 3 allows four saves in all.
            while (curTimes <= maxTryTimes)
            {
                if (srcMetaFile.SaveData())
                {
                    Debug.LogWarning($"存储Meta文件：{srcMetaFile.metaPath}时，第 {curTimes} 次尝试后成功~！");
                    break;
                }
                Debug.LogError($"存储Meta文件：{srcMetaFile.metaPath}时出错，第 {curTimes} 次尝试~！ ");
                Thread.Sleep(20);
                curTimes++;
            }
        }
    }

    public void Dispose()
    {
        srcMetaFile = null;
        fileHead = null;
    }
}
