/*
 * Runs the in-game background download of missing resources. On init it compares the server file
 * structure with the local original files, deletes stale files, and queues every missing file into
 * a DownLoadTask that uses three threads and a speed limit. Each finished file is unpacked when it
 * is a bundle, its MD5 is checked, and it is either reported to LocalFileStructure or reloaded. A
 * single shared HotfixUpdateState object is updated in place and sent through StateChangeEvent for
 * UI listeners. LocalFileStructure can ask this manager for urgent loading of a queued file while
 * a download runs.
 */
using Hotfix.Core;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using cfg;
using cfg.Login;
using cfg.Talent;
using UnityEngine.Events;
using UnityEngine.UI;

//======================================GameLoadUpdate==========================================
/// <summary>
/// 游戏主程序游戏更新状态改变的事件实例类
/// </summary>
public class HotfixUpdateState
{
    /// <summary>
    /// 当前进度
    /// </summary>
    public float CurProgress = 0;
    /// <summary>
    /// 加载速度
    /// </summary>
    public long LoadSpeed = 0;
    /// <summary>
    /// 总更新文件大小
    /// </summary>
    public float TotalUpdateFileSize = 0;
    /// <summary>
    /// 当前完成文件大小
    /// </summary>
    public float CurFinishFileSize = 0;
    /// <summary>
    /// 等待更新文件大小
    /// </summary>
    public float TotalWaitUpdateFileSize = 0;
    /// <summary>
    /// 当前状态下的提示信息
    /// </summary>
    public string CurMsg = "";
    /// <summary>
    /// Starts as Complete, so when checkGameInnerUpdate returns early because no server structure
    /// file exists, listeners see nothing to do.
    /// </summary>
    public EInnerUpdateState State = EInnerUpdateState.Complete;
}

public class HotfixUpdateManager : Manager<HotfixUpdateManager>
{
    /// <summary>
    /// Both placeholders receive MB values already formatted to two decimals.
    /// </summary>
    private const string DownLoadingTip = "已下载{0}MB/{1}MB";
    private const string GameLoadDownStatusFileError = "结构文件:{0}不存在，无法更新...";
    private const string PauseDownLoadTip = "暂停下载";
    private const string PauseDecompressTip = "暂停解压";
    private const string PauseVerifyTip = "暂停校验";
    private const string DownLoadFailTip = "文件下载失败";
    private const string DownLoadSizeTip = "更新文件总计{0}MB,你目前正在使用移动网络，是否继续更新？";
    private const string NoNetWorkTip = "没有网络!";
    private const string DecompressingTip = "正在解压资源，请稍等...";
    private const string VerifingTip = "正在校验资源完整性...";

    /// <summary>
    /// When set, this replaces the built-in confirm box. The callback passes true to continue and
    /// false to cancel.
    /// </summary>
    public System.Action<string, System.Action<bool>> onMessageBoxFunc; // 是否下载的提示。

    /// <summary>
    /// 当前状态
    /// </summary>
    public HotfixUpdateState curState { get; private set; }
    /// <summary>
    /// 主程序游戏更新状态改变的事件实例
    /// </summary>
    public MEvent<HotfixUpdateState> StateChangeEvent { get; private set; }

    /// <summary>
    /// Also used as each file's signInt retry budget in checkGameInnerUpdate, which is what
    /// singleFileDownFail counts down.
    /// </summary>
    private const int THREAD_COUNT = 3; //同时下载的任务数量
    /// <summary>
    /// Megabytes per second. The constructor receives 2 * 1024 * 1024 = 2097152 bytes.
    /// </summary>
    private const float LIMIT_SPEED = 2F; //限速设置（M）
    #region 私有变量
    private string cdnURL = null;
    private string pathServerFileStructure = FileUtil.AssetPath + "/server_filestructure.bin";
    private string pathLocalStructure = FileUtil.AssetPath + "/filestructure.bin";
    /// <summary>
    /// Seconds since the last speed sample. Starting at 1 makes the first progress callback take a
    /// sample at once.
    /// </summary>
    private float LoadSpeedDeltaTime = 1f;

    private LocalFileStructure localFileStructure;
    private FileStructure serverFileStructure;
    private ushort serverFileHeadFmtv;

    private Dictionary<string, FileHead> dicServerInnerFileHead;
    private List<DownLoadFileInfo> innerLoadFiles;
    /// <summary>
    /// Queued files keyed by relative path. Urgent-load requests are looked up here by the same
    /// path.
    /// </summary>
    private Dictionary<string, DownLoadFileInfo> dicWaitLoadFiles;
    private long curLoadedSize;
    #endregion
    //资源加载器
    private DownLoadTask assetLoader;
    /// <summary>
    /// True only between beginLoadAssets and loadComplete. It stops urgent-load requests before the
    /// task starts or after it has been disposed.
    /// </summary>
    private bool isCanLoad = false;
    private bool isDestroyed;

    protected override void OnInit()
    {
        base.OnInit();
        isDestroyed = false;
        curState = new HotfixUpdateState();
        // checkGameInnerUpdate runs last because it dispatches through curState and
        // StateChangeEvent and registers files with LocalFileStructure, so all three must exist
        // first.
        StateChangeEvent = MEvent<HotfixUpdateState>.Create();

        isCanLoad = false;
        localFileStructure = LocalFileStructure.Instance;
        localFileStructure.SetAsSoonLoader(requestUrgentLoad, cancelUrgentLoad);

        checkGameInnerUpdate();
    }
    /// <summary>
    /// 暂停加载
    /// </summary>
    public void PauseLoad()
    {
        // Only a running download can be paused. Calls in any other state do nothing and dispatch
        // nothing.
        if (curState.State == EInnerUpdateState.DownLoading)
        {
            curState.State = EInnerUpdateState.PauseDownLoading;
            curState.CurMsg = PauseDownLoadTip;
            if (assetLoader != null)
            {
                assetLoader.Pause();
            }
            this.StateChangeEvent.Dispatch(curState);
        }
    }
    /// <summary>
    /// 继续加载
    /// </summary>
    public void ResumeLoad()
    {
        // WaitDownLoad means the task exists but was never started, so it goes through
        // beginLoadAssets. Pause means it already started, so it only resumes. Other states are
        // ignored.
        if (curState.State == EInnerUpdateState.WaitDownLoad)
        {
            this.beginLoadAssets();
        }
        else if (curState.State == EInnerUpdateState.PauseDownLoading)
        {
            curState.State = EInnerUpdateState.DownLoading;
            curState.CurMsg = string.Format(DownLoadingTip, curState.CurFinishFileSize.ToString("0.00"), curState.TotalUpdateFileSize.ToString("0.00"));
            if (assetLoader != null)
            {
                assetLoader.Resume();
            }
            this.StateChangeEvent.Dispatch(curState);
        }
    }

    /// <summary>
    /// Returns true only when the file is still queued and the task is running. The file is then
    /// moved ahead with priority 1.
    /// </summary>
    private bool requestUrgentLoad(string releativeFilePath)
    {
        if (!isCanLoad)
            return false;
        DownLoadFileInfo fileInfo;
        if (dicWaitLoadFiles.TryGetValue(releativeFilePath, out fileInfo))
        {
            assetLoader.UrgentLoad(fileInfo, 1);
            return true;
        }
        return false;
    }
    private void cancelUrgentLoad(string releativeFilePath)
    {
        if (!isCanLoad)
            return;
        DownLoadFileInfo fileInfo;
        if (dicWaitLoadFiles.TryGetValue(releativeFilePath, out fileInfo))
        {
            assetLoader.CancelUrgentLoad(fileInfo);
        }
    }
    private void checkGameInnerUpdate()
    {
        // Without a server structure file there is nothing to update. The file is deleted after a
        // successful update, so later launches stop here.
        if (!File.Exists(pathServerFileStructure)) //服务器端资源结构不存在
        {
            Debug.Log("客户端资源已是完整状态~！");
            return;
        }
        if (!File.Exists(pathLocalStructure))
        {
            Debug.LogError(string.Format(GameLoadDownStatusFileError, pathLocalStructure));
            return;
        }
        if (!AppManager.IsWinMultiRunExemptedCheck)
        {
            // 检查是否多开
            if (AppManager.GetCurProcessCount() > 1)
            {
                GameSeerUIManager.ShowMulityOpenMsgBox(GameManager.Quit);
                return;
            }
        }
        //初始服务器端资源结构信息
        cdnURL = GameSetting.Instance.CDNUrl;
        Log.Debug("The inner CdnUrl:" + cdnURL, false);
        // The server structure is expanded so its extension files can be listed and mapped back to
        // their original files.
        serverFileStructure = new FileStructure(EFileStructure.ServerStructure);
        serverFileStructure.ReadData(pathServerFileStructure);
        serverFileStructure.Extend(false);
        dicServerInnerFileHead = new Dictionary<string, FileHead>();
        innerLoadFiles = new List<DownLoadFileInfo>();
        dicWaitLoadFiles = new Dictionary<string, DownLoadFileInfo>();
        curState.CurProgress = 0;
        curState.TotalUpdateFileSize = 0;
        curState.TotalWaitUpdateFileSize = 0;
        curState.CurFinishFileSize = 0;

        Dictionary<string, string> innerAssetsDic = null;
        bool hasFindInner = false;
        FileHead originalHead;
        string innerRelativeFilePath;
        string innerSavePath;
        string innerDownLoadUrl;
        MetaFile metaFile;
        DownLoadFileInfo downLoadFileInfo;
        foreach (FileHead extendFile in serverFileStructure.GetExtendFiles())//检索扩展资源列表
        {
            // Only extension files with no matching local original are considered.
            if (!localFileStructure.dicOriginalFiles.TryGetValue(extendFile.relativeFilePath, out originalHead))
            {
                FileHead innerFileStructure = serverFileStructure.GetOriginalFileWithExtendFile(extendFile); //这是原文件对应扩展文件结构的拷贝
                innerRelativeFilePath = innerFileStructure.relativeFilePath;
                // Several extension files can map to one original, so an original is queued only
                // once per relative path.
                if (!dicServerInnerFileHead.ContainsKey(innerRelativeFilePath))
                {
                    innerSavePath = FileUtil.AssetPath + "/" + innerRelativeFilePath;
                    // A size of zero marks a folder. It is created on disk and is not downloaded
                    // or counted.
                    if (innerFileStructure.fileSize == 0) //文件夹
                    {
                        FileUtil.SaveFile(innerSavePath, null); //创建文件夹
                    }
                    else
                    {
                        if (!hasFindInner)
                        {
                            // The asset directory is scanned at most once, and only when the first
                            // real file needs checking.
                            innerAssetsDic = FileUtil.GetRelativeFiles(FileUtil.AssetPath, "*.*", SearchOption.AllDirectories);
                            hasFindInner = true;
                        }
                        // The second argument tells MetaFile whether a .meta file already exists:
                        // 1 if it does, -1 if not.
                        metaFile = new MetaFile(innerSavePath + ".meta", innerAssetsDic.ContainsKey(innerRelativeFilePath + ".meta") ? 1 : -1);
                        // The meta's recorded MD5 differs from the server's, so any partial or old
                        // file is deleted and the meta is reset to NotLoad. That forces a full
                        // download of the new version.
                        if (metaFile.fileMd5 != innerFileStructure.md5Code) //元文件被更改
                        {
                            if (innerAssetsDic.ContainsKey(innerRelativeFilePath))
                            {
                                File.Delete(innerSavePath);
                            }
                            metaFile.fileMd5 = innerFileStructure.md5Code;
                            metaFile.fileState = EFileState.NotLoad;
                        }
                        dicServerInnerFileHead.Add(innerRelativeFilePath, innerFileStructure);
                        innerDownLoadUrl = cdnURL + innerRelativeFilePath;
                        downLoadFileInfo = new DownLoadFileInfo(innerDownLoadUrl, innerSavePath, metaFile, onSingleFileLoadComplete)
                        {
                            needEncryptUrl = true,
                            signInt = THREAD_COUNT,
                            signStr = innerRelativeFilePath,
                            fileSize = (long)(innerFileStructure.fileSize * 1024.0 * 1024),
                            maxTryLoadTimes = 5
                        };
                        innerLoadFiles.Add(downLoadFileInfo);
                        // 小于 Start 都是需要重新下载的。
                        if (downLoadFileInfo.EFileDownLoadState < EFileDownLoadState.Start)
                        {
                            if (downLoadFileInfo.EFileDownLoadState < EFileDownLoadState.Set)
                            {
                                curState.TotalWaitUpdateFileSize += innerFileStructure.fileSize;
                            }
                            dicWaitLoadFiles[innerFileStructure.relativeFilePath] = downLoadFileInfo; //增加的加载文件为DownLoadFileInfo
                            // LocalFileStructure is told which originals are pending. A single
                            // bundle stands for its first sub-asset, and a multi-bundle stands for
                            // every sub-asset.
                            if (innerFileStructure.fileSaveType == EFileSaveType.Original)
                            {
                                localFileStructure.AddWaitLoadFile(innerFileStructure);
                            }
                            else if (innerFileStructure.fileSaveType == EFileSaveType.AssetBundle)
                            {
                                localFileStructure.AddWaitLoadFile(innerFileStructure.subAssets[0]);
                            }
                            else if (innerFileStructure.fileSaveType == EFileSaveType.AssetBundles)
                            {
                                for (int j = 0, mm = innerFileStructure.subAssets.Count; j < mm; j++)
                                {
                                    localFileStructure.AddWaitLoadFile(innerFileStructure.subAssets[j]);
                                }
                            }
                        }
                        // The total uses the extension file's size and includes files already
                        // finished, so progress text shows the whole update and not just what
                        // remains.
                        curState.TotalUpdateFileSize += extendFile.fileSize;
                    }
                }
            }
        }
        curLoadedSize = 0;
        if (dicWaitLoadFiles.Count > 0)
        {
            ResourceManager.HaveAssetMiss = true;
            // The task gets every collected file, not only the queued ones. Completion, progress
            // and per-file callbacks all return to this manager.
            assetLoader = new DownLoadTask(innerLoadFiles, loadComplete, loadProgress, THREAD_COUNT, (int)(LIMIT_SPEED * 1024 * 1024), false); //限速2M
            cdnURL = GameSetting.Instance.CDNUrl;

            curState.State = EInnerUpdateState.WaitDownLoad;
            // With no network the state stays WaitDownLoad and the no-network message is
            // dispatched. ResumeLoad or TryFullDownLoad can start the task later. When
            // forbidenSSLCertificate is set, the download starts anyway.
            if (Application.internetReachability == NetworkReachability.NotReachable)//无网络状态
            {
                if (FileUtil.forbidenSSLCertificate)
                {
                    beginLoadAssets();
                    return;
                }
                curState.CurMsg = NoNetWorkTip;
                this.StateChangeEvent.Dispatch(curState);
            }
            else
            {
                beginLoadAssets();
            }
        }
        else
        {
            Debug.Log("提示有内部更新文件，但并未找到需要更新的文件(这种情况本不应该存在！)");
            ResourceManager.HaveAssetMiss = false;
            // Nothing is queued, so the server structure is deleted and later launches skip the
            // check.
            File.Delete(pathServerFileStructure);
            curState.State = EInnerUpdateState.Complete;
            curState.CurMsg = "已是最新！";
            this.StateChangeEvent.Dispatch(curState);
        }
    }

    /// <summary>
    /// 尝试进行全部资源下载
    /// </summary>
    public void TryFullDownLoad()
    {
        NetworkReachability netState = Application.internetReachability;
        if (netState == NetworkReachability.ReachableViaLocalAreaNetwork)//WiFi状态
        {
            this.ResumeLoad();
        }
        else if (netState == NetworkReachability.ReachableViaCarrierDataNetwork)//移动状态
        {
            // On mobile data, an update under 10 MB starts without asking. For example, 25.5 MB
            // waiting shows the prompt with "25.50".
            if (curState.TotalWaitUpdateFileSize < 10f) //小于10M
            {
                this.ResumeLoad();
            }
            else
            {
                string sizeNum = curState.TotalWaitUpdateFileSize.ToString("0.00");
                curState.CurMsg = string.Format(DownLoadSizeTip, sizeNum);
                showAllowLoadTipBox(curState.CurMsg);
            }
        }
        else if (netState == NetworkReachability.NotReachable)//无网络状态
        {
            curState.CurMsg = NoNetWorkTip;
            this.StateChangeEvent.Dispatch(curState);
        }
    }

    /// <summary>
    /// 开始加载所有资源
    /// </summary>
    private void beginLoadAssets()
    {
        // Listeners are told the state is DownLoading before the task starts, so progress
        // callbacks are not dropped by the state check in loadProgress.
        curState.State = EInnerUpdateState.DownLoading;
        this.StateChangeEvent.Dispatch(curState);
        //准备下载
        LoadSpeedDeltaTime = 1f;//将间隔设置为1s
        // Resets the speed baseline so the first sample measures from zero bytes.
        curLoadedSize = 0;
        isCanLoad = true;
        assetLoader.Start();
    }

    private void showAllowLoadTipBox(string tip)
    {
        if (this.onMessageBoxFunc != null)
        {
            this.onMessageBoxFunc(tip, allowDownResult);
        }
        else
        {
            // A Confirm box routes OK to onBoxOk and cancel to onBoxCancel.
            NotifyManager.Instance.ShowMessageBox(tip, null, onBoxOk, null,
                null, MessageBoxType.Confirm, onBoxCancel, -1f);
        }
    }

    private void allowDownResult(bool Bl)
    {
        if (Bl)
        {
            onBoxOk();
        }
        else
        {
            onBoxCancel();
        }
    }

    /// <summary>
    /// Cancelling pauses a started download; otherwise it sets WaitDownLoad, so a later ResumeLoad
    /// calls beginLoadAssets again.
    /// </summary>
    private void onBoxCancel()
    {
        if (curState.State == EInnerUpdateState.DownLoading)
        {
            this.PauseLoad();
            return;
        }
        if (curState.State != EInnerUpdateState.PauseDownLoading)
        {
            this.curState.State = EInnerUpdateState.WaitDownLoad;
        }
        // The message is set and dispatched in every case except a running download, which
        // PauseLoad handles with its own dispatch.
        curState.CurMsg = PauseDownLoadTip;
        this.StateChangeEvent.Dispatch(curState);
    }

    private void onBoxOk()
    {
        this.ResumeLoad();
    }

    private void loadComplete(bool isSuccess, DownLoadTask task)
    {
        // Closing the gate first stops urgent-load calls from reaching the task that is about to
        // be disposed.
        isCanLoad = false;
        assetLoader.Dispose();
        assetLoader = null;
        if (!isSuccess)
        {
            curState.State = EInnerUpdateState.Exception;
            curState.CurMsg = DownLoadFailTip;
        }
        else
        {
            ResourceManager.HaveAssetMiss = false;
            // The local structure is written out before the server file is deleted. The state
            // change is dispatched only after both steps.
            localFileStructure.FlushAll();
            serverFileStructure.Destroy(true);
            serverFileStructure = null;
            File.Delete(pathServerFileStructure);
            curState.State = EInnerUpdateState.Complete;
            curState.CurMsg = "更新完成！";
            curState.CurProgress = 1;
            curState.LoadSpeed = 0;
        }
        this.StateChangeEvent.Dispatch(curState);
        // 因为这个实例不会再被使用到，清理的时机是在 HotfixAssetManager 实例化的时候清理
        clear();
    }

    //Asset进度回调
    private void loadProgress(float progress)
    {
        // Progress that arrives while paused, or after the task ends, is ignored so the shown
        // state is not overwritten.
        if (curState.State != EInnerUpdateState.DownLoading)
        {
            return;
        }
        curState.CurProgress = progress;
        curState.CurFinishFileSize = (float)(assetLoader.LoadedSize / (1024.0 * 1024));
        curState.CurMsg = string.Format(DownLoadingTip, curState.CurFinishFileSize.ToString("0.00"), curState.TotalUpdateFileSize.ToString("0.00"));
        //计算当前下载速度
        LoadSpeedDeltaTime += Timer.deltaTime;
        // Speed is the number of bytes loaded since the last sample, taken about once per second.
        // For example, LoadedSize moving from 3 MB to 5 MB gives LoadSpeed 2097152.
        if (LoadSpeedDeltaTime > 1f)//每1s计算一次
        {
            curState.LoadSpeed = assetLoader.LoadedSize - curLoadedSize;
            curLoadedSize = assetLoader.LoadedSize;
            LoadSpeedDeltaTime = 0.0f;
        }
        this.StateChangeEvent.Dispatch(curState);
    }

    //单个文件下载完成回调
    private void onSingleFileLoadComplete(bool isSuccess, DownLoadFileInfo fileInfo)
    {
        if (!isSuccess || fileInfo == null)
        {
            Debug.Log(string.Format("onSingleFileLoadComplete::isSuccess={0};;fileInfo={1}", isSuccess, fileInfo == null ? "Null" : fileInfo.savePath));
        }
        FileHead serverFileHead;
        if (!isSuccess)
        {
            singleFileDownFail(fileInfo);
            return;
        }
        // signStr holds the relative path set in checkGameInnerUpdate, which is the key into the
        // server's original files. An unknown key ends the check without recording any result.
        if (!serverFileStructure.dicOriginalFiles.TryGetValue(fileInfo.signStr, out serverFileHead))
        {
            return;
        }
        // Bundles are unpacked first, so the MD5 checks below run on the extracted original files.
        if (serverFileHead.fileSaveType == EFileSaveType.AssetBundle || serverFileHead.fileSaveType == EFileSaveType.AssetBundles)
        {
            //AssetBundle解压
            FileHeadDecompressItem decompressItem = new FileHeadDecompressItem(serverFileHead, fileInfo.metaFile, null, 3);
            decompressItem.Start();
        }
        bool isFullFile = true;
        if (serverFileHead.fileSaveType == EFileSaveType.Original)
        {
            // A plain file is checked against the MD5 stored in its meta.
            CalculateMd5FileInfo calMd5FileInfo = new CalculateMd5FileInfo(fileInfo.savePath, fileInfo.signStr, fileInfo.metaFile.fileMd5);
            calMd5FileInfo.StartTask();
            isFullFile = calMd5FileInfo.isFullFile;
        }
        else if (serverFileHead.fileSaveType == EFileSaveType.AssetBundle)
        {
            FileHead originFileHead = serverFileHead.subAssets[0]; //原生文件存储对应的文件结构
            CalculateMd5FileInfo calMd5FileInfo = new CalculateMd5FileInfo(FileUtil.AssetPath + "/" + originFileHead.relativeFilePath, originFileHead.relativeFilePath, originFileHead.md5Code);
            calMd5FileInfo.StartTask();
            isFullFile = calMd5FileInfo.isFullFile;
        }
        else if (serverFileHead.fileSaveType == EFileSaveType.AssetBundles)
        {
            // Every sub-asset must match. The loop stops at the first mismatch, leaving isFullFile
            // false.
            for (int i = 0, m = serverFileHead.subAssets.Count; i < m; i++)
            {
                FileHead oFileHead = serverFileHead.subAssets[i]; //原生文件存储对应的文件结构
                CalculateMd5FileInfo calMd5FileInfo = new CalculateMd5FileInfo(FileUtil.AssetPath + "/" + oFileHead.relativeFilePath, oFileHead.relativeFilePath, oFileHead.md5Code);
                calMd5FileInfo.StartTask();
                isFullFile = calMd5FileInfo.isFullFile;
                if (!isFullFile)
                {
                    break;
                }
            }
        }
        if (isFullFile)
        {
            // After a successful check the meta is no longer needed. For bundles the downloaded
            // archive is deleted too, since only the extracted originals are kept.
            File.Delete(fileInfo.savePath + ".meta");
            if (serverFileHead.fileSaveType == EFileSaveType.Original)
            {
                serverFileHead.StructureType = EFileStructure.OriginalStructure;
                localFileStructure.FinishFileLoad(true, serverFileHead);
            }
            else if (serverFileHead.fileSaveType == EFileSaveType.AssetBundle)
            {
                File.Delete(fileInfo.savePath);
                FileHead oFileHead = serverFileHead.subAssets[0]; //原生文件存储对应的文件结构
                oFileHead.StructureType = EFileStructure.OriginalStructure;
                localFileStructure.FinishFileLoad(true, oFileHead);
            }
            else if (serverFileHead.fileSaveType == EFileSaveType.AssetBundles)
            {
                File.Delete(fileInfo.savePath);
                for (int i = 0, m = serverFileHead.subAssets.Count; i < m; i++)
                {
                    FileHead oFileHead = serverFileHead.subAssets[i]; //原生文件存储对应的文件结构
                    oFileHead.StructureType = EFileStructure.OriginalStructure;
                    localFileStructure.FinishFileLoad(true, oFileHead);
                }

            }
        }
        else
        {
            singleFileDownFail(fileInfo, serverFileHead);
        }
    }

    private void singleFileDownFail(DownLoadFileInfo fileInfo, FileHead fileHead = null)
    {
        // signInt starts at 3, so a bad file is reloaded at 3→2 and at 2→1. At 1 the retries stop
        // and the file is reported as failed.
        if (fileInfo.signInt > 1)
        {
            fileInfo.signInt--;
            Debug.LogError(fileInfo.savePath + " 文件不正确，重新下载~！");
            // The reload is posted through SynchToMainThread instead of calling assetLoader
            // directly.
            SynchToMainThread.Instance.Post(assetLoader.ForceReload, fileInfo);
        }
        else
        {
            if (fileHead == null)
            {
                // A network failure arrives without a head, so it is looked up by relative path.
                // If the lookup fails, only the error is logged.
                serverFileStructure.dicOriginalFiles.TryGetValue(fileInfo.signStr, out fileHead);
            }
            if (fileHead != null)
            {
                if (fileHead.fileSaveType == EFileSaveType.Original)
                {
                    fileHead.StructureType = EFileStructure.OriginalStructure;
                    localFileStructure.FinishFileLoad(false, fileHead);
                }
                else if (fileHead.fileSaveType == EFileSaveType.AssetBundle)
                {
                    fileHead = fileHead.subAssets[0]; //原生文件存储对应的文件结构
                    fileHead.StructureType = EFileStructure.OriginalStructure;
                    localFileStructure.FinishFileLoad(false, fileHead);
                }
                else if (fileHead.fileSaveType == EFileSaveType.AssetBundles)
                {
                    for (int i = 0, m = fileHead.subAssets.Count; i < m; i++)
                    {
                        FileHead oFileHead = fileHead.subAssets[i]; //原生文件存储对应的文件结构
                        oFileHead.StructureType = EFileStructure.OriginalStructure;
                        localFileStructure.FinishFileLoad(false, oFileHead);
                    }

                }
            }
            Debug.LogError(fileInfo.savePath + " 文件不是完整的文件~！");
        }
    }

    private void clear()
    {
        if (assetLoader != null)
        {
            assetLoader.Dispose();
            assetLoader = null;
        }
        if (localFileStructure != null)
        {
            // Removes the urgent-load callbacks so LocalFileStructure no longer calls into this
            // instance after cleanup.
            localFileStructure.SetAsSoonLoader(null, null);
            localFileStructure = null;
        }
        onMessageBoxFunc = null;
        serverFileStructure = null;
        dicServerInnerFileHead = null;
        innerLoadFiles = null;
        dicWaitLoadFiles = null;
    }

    protected override void OnDisConnect()
    {
    }
    /// <summary>
    /// 不需要访问，因为实例会常驻内存
    /// </summary>
    protected override void OnDestroy()
    {
        // The flag turns repeated destroy calls into no-ops, so the event is not destroyed twice.
        if (isDestroyed)
        {
            return;
        }
        isDestroyed = true;
        Debug.Log("HotfixUpdateManager was Destroyed~!!!!!");
        this.StateChangeEvent.Destroy();
        StateChangeEvent = null;
        clear();
        curState = null;
    }
}
