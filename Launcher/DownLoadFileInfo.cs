using System;

/// <summary>
/// Where a download stands, as read from its .meta file.
/// </summary>
public enum EFileDownLoadState
{
    None = 0,
    Set = 1,
    Start = 2,
    Loading = 3,
    Complete = 4,
    Failed = 5,
}

/// <summary>
/// One file for a DownLoadTask: where from, where to, and its .meta file (which allows resuming).
/// </summary>
public class DownLoadFileInfo
{
    public string url;
    public string savePath;
    public MetaFile metaFile;
    public Action<bool, DownLoadFileInfo> completeCallBack;

    /// <summary> The url gets a cache-busting query (FileUtil.GetUrl). </summary>
    public bool needEncryptUrl;
    /// <summary> Expected size in bytes (0 if unknown). </summary>
    public long fileSize;
    public int maxTryLoadTimes = 1;
    public int signInt;
    public string signStr;

    public long loadedSize;
    public EFileDownLoadState EFileDownLoadState;

    public DownLoadFileInfo(string url, string savePath, MetaFile metaFile, Action<bool, DownLoadFileInfo> completeCallBack = null)
    {
        this.url = url;
        this.savePath = savePath;
        this.metaFile = metaFile;
        this.completeCallBack = completeCallBack;
        if (metaFile == null || metaFile.fileState == EFileState.Uninit)
            EFileDownLoadState = EFileDownLoadState.None;
        else if (metaFile.fileState == EFileState.Loading)
            EFileDownLoadState = EFileDownLoadState.Set;
        else
            EFileDownLoadState = EFileDownLoadState.Complete;
    }
}
