/*
 * Runs the launcher's one-time asset check. CheckUpdate makes sure the asset directory exists,
 * hooks app quit and loads a local version.bin if one exists, wiping sandbox data older than
 * binVersion 1. It then starts the master-package release with checkVersion as the next step.
 * checkVersion finishes at once for Full packages; otherwise it requests the CDN version.bin and
 * opens the update panel only if no reply arrives within one second. onGetServerVersion requires
 * the master and server package ids and software versions to match, picks the current asset
 * version, and either finishes or hands off to UpdateManager_UpdateAssets, whose completion saves
 * the server version. Every success path copies and clears the final callback before invoking it
 * with true.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 更新管理器
/// </summary>
internal class UpdateManager
{
    /// <summary>
    /// Created on first access of Instance; the private constructor forbids any other instance.
    /// </summary>
    private static UpdateManager mInstance;

    /// <summary>
    /// 单例对象
    /// </summary>
    public static UpdateManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UpdateManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 最终完成检查/更新资源回调
    /// </summary>
    private Action<bool> updateFinalCompleteCallBack;

    /// <summary>
    /// 是否已经检查过了
    /// </summary>
    private bool isChecked;

    /// <summary>
    /// CDN地址
    /// </summary>
    private string cdnURL;

    /// <summary>
    /// Master当前母包的资源版本
    /// </summary>
    private AssetVersion masterAsVersion;

    /// <summary>
    /// 服务器中的资源版本
    /// </summary>
    private AssetVersion serverAsVersion;

    /// <summary>
    /// 本地资源版本
    /// </summary>
    private AssetVersion localAsVersion;

    /// <summary>
    /// 更新面板
    /// </summary>
    private UpdateLoadingPanel updatePanel;

    /// <summary>
    /// 延迟打开面板的Handle
    /// </summary>
    private int delayOpenPanelHandle;

    /// <summary>
    /// Master母包释放器，主要用于释放Master母包中自带的资源，因为Master目录不属于安卓沙盒中，所以需要特殊处理
    /// </summary>
    private UpdateManager_MasterRelease masterReleaser;

    /// <summary>
    /// 资源更新器，用于从服务器端下载更新
    /// </summary>
    private UpdateManager_UpdateAssets assetsUpdater;

    private UpdateManager()
    {
    }

    /// <summary>
    /// 检查更新，如果需要更新则会下载资源（包括版本号与资源），如果不需要更新则直接运行，如果是首次安装则需要先释放母包中自带的资源
    /// </summary>
    /// <param name="callBack"></param>
    public void CheckUpdate(Action<bool> callBack)
    {
        // Later calls return without invoking their callback; only the first caller is ever
        // notified.
        if (isChecked) {
            return;
        }

        isChecked = true;
        updateFinalCompleteCallBack = callBack;

        //无论如何都先判断一次asset目录存不存在
        if (!Directory.Exists(FileUtil.AssetPath)) {
            Directory.CreateDirectory(FileUtil.AssetPath);
        }

        //监听退出游戏事件
        Events.ApplicationQuitEvent -= onAppQuit;
        // Removing before adding keeps exactly one subscription.
        Events.ApplicationQuitEvent += onAppQuit;

        //1、现在asset目录是否存在版本号文件，如果存在那么说明可能已经母包释放过了，则需要比较版本号，如果版本号相同则代表已经母包释放过可以直接开始游戏，如果版本号低于母包版本则需要重新母包释放一遍，如果版本号高于母包版本则从服务器向下更新
        //2、如果asset目录不存在版本号文件，那么则直接母包释放即可，这里需要区分IOS与Android，因为Android从StreamingAsset目录下是无法读取资源的，所以必须先拷贝到asset下再读取
        string curVersionFile = FileUtil.AssetPath + "/version.bin";
        // If the file is absent, localAsVersion stays null and the master version is used as
        // current later.
        if (File.Exists(curVersionFile))
        {   
            Log.Debug("Load local version from asset path~!");
            localAsVersion = new AssetVersion(curVersionFile);

            //如果沙盒版本小于1则需要卸载旧版本沙盒文件，第一次接入CDN Res时不会触发
            if (localAsVersion.binVersion < 1)
            {
                uninstallLowerV1Assets();
            }
        }

        // The master release runs first; checkVersion is its completion callback.
        masterReleaser = UpdateManager_MasterRelease.Start(checkVersion);
    }

    /// <summary>
    /// 检测版本号
    /// </summary>
    private void checkVersion() {
        // By the time this runs, the master release has finished, so the releaser is destroyed.
        masterReleaser?.Destroy();
        masterReleaser = null;

        cdnURL = GameSetting.Instance.CDNUrl;
        masterAsVersion = GameManager.softInfo;

        // Builds a relative file name such as cross-<channel id>-<software version>.setup,
        // resolved against the working directory, and deletes that file if it exists.
        var urlPath = string.Format("{0}-{1}-{2}.setup", "cross", SDKManager.CurChanelId.ToString(), masterAsVersion.softwareVersion);
        if (File.Exists(urlPath))
        {
            File.Delete(urlPath);
        }

        Debug.Log(string.Format("Master-PackageId:{0},Master-SoftwareVersion:{1},Master-AssetVersion:{2}", masterAsVersion.packageId, masterAsVersion.softwareVersion, masterAsVersion.assetVersion));

        //Full包直接使用Master的资源号即可
        if (GameManager.softInfo.masterType == EMasterPackageType.Full) {
            // Full packages skip the server query entirely: no panel, no download, just success.
            GameManager.curAssetVersion = masterAsVersion;
            var tempCallBack = updateFinalCompleteCallBack;
            updateFinalCompleteCallBack = null;
            if (tempCallBack != null) {
                tempCallBack(true);
            }
            return;
        }

        // The reply, whether it succeeds or fails, arrives in onGetServerVersion.
        FileUtil.WebRequestBytes(FileUtil.GetUrl(cdnURL + "version.bin", LoadPathType.MasterPath), null, null, onGetServerVersion);
        // Any older timer is killed so only one delayed open can be pending.
        if (delayOpenPanelHandle != 0) {
            Events.KillInvoke(delayOpenPanelHandle);
        }
        // The panel appears only if the reply takes longer than one second; onGetServerVersion
        // kills this timer when the reply arrives.
        delayOpenPanelHandle = Events.AddTimeInvoke(1f, delayOpenUpdatePanel);
    }

    /// <summary>
    /// 延时打开更新面板
    /// </summary>
    private void delayOpenUpdatePanel() {
        // Zeroed so later code does not try to kill a timer that has already fired.
        delayOpenPanelHandle = 0;
        updatePanel = GameSeerUIManager.OpenUpdateLoadingPanel();
        updatePanel.ShowProgress();
        updatePanel.SetTip("正在连接更新服...");
    }

    /// <summary>
    /// 获取服务器端的版本文件回调
    /// </summary>
    private void onGetServerVersion(bool bl, byte[] bytes) {
        //先关闭延迟打开更新验证面板改为显示连接更新服面板
        if (delayOpenPanelHandle != 0) {
            Events.KillInvoke(delayOpenPanelHandle);
            delayOpenPanelHandle = 0;
        }

        if (bl)
        {
            Log.Debug("On get server version file~!");
            // The server version is parsed from the downloaded bytes.
            serverAsVersion = new AssetVersion(bytes);

            Debug.Log(string.Format("ServerPackageId:{0},ServerSoftwareVersion:{1},ServerAssetVersion:{2}", serverAsVersion.packageId, serverAsVersion.softwareVersion, serverAsVersion.assetVersion));
            //本地完整包版本与服务器端的版本必须一致，否则提示重新安装最新的整包
            if (masterAsVersion.packageId != serverAsVersion.packageId || masterAsVersion.softwareVersion != serverAsVersion.softwareVersion)
            {
                // On a mismatch, OK starts a master install. The final callback is not invoked on
                // this path.
                GameSeerUIManager.ShowMessageBox("客户端已太旧，请重新安装最新版游戏！", () => {
                    UpdateManager_MasterInstall.Start(cdnURL, serverAsVersion);
                });
                return;
            }

            if (localAsVersion != null)
            {
                Debug.Log(string.Format("LocalAsset-PackageId:{0},LocalAsset-SoftwareVersion:{1},LocalAsset-AssetVersion:{2}", localAsVersion.packageId, localAsVersion.softwareVersion, localAsVersion.assetVersion));
                // The local version is used only when it belongs to the same package and software
                // version as the master. Otherwise it is stale and the master version is used
                // instead.
                if (localAsVersion.packageId == masterAsVersion.packageId && localAsVersion.softwareVersion == masterAsVersion.softwareVersion)
                {
                    GameManager.curAssetVersion = localAsVersion;
                }
                else
                {
                    GameManager.curAssetVersion = masterAsVersion;
                }
            } 
            else
            {
                GameManager.curAssetVersion = masterAsVersion;
            }
            
            //先进行资源比较，如果当前资源号与服务器的一致则断定无需更新
            Log.Debug("Compare asset version~!");
            // Only assetVersion is compared. For example, current 120 and server 120 finishes at
            // once, while 120 against 125 starts the asset updater.
            if (GameManager.curAssetVersion.assetVersion == serverAsVersion.assetVersion)
            {
                // Closes the panel in case the one-second timer already opened it.
                GameSeerUIManager.CloseUpdateLoadingPanel();
                var tempCallBack = updateFinalCompleteCallBack;
                updateFinalCompleteCallBack = null;
                if (tempCallBack != null)
                {
                    tempCallBack(true);
                }
            }
            else
            {
                assetsUpdater = UpdateManager_UpdateAssets.Start(cdnURL, serverAsVersion, updateFinalFinish);
            }
        }
        else
        {
            // On a failed request, OK quits the game; the final callback is not invoked.
            GameSeerUIManager.ShowMessageBox("无法连接到更新服,请退出重启再试！", GameManager.Quit);
        }
    }

    /// <summary>
    /// 应用程序退出
    /// </summary>
    private void onAppQuit() {
        // Stops whichever stage is running when the app quits mid-update.
        Debug.Log("更新中断，退出了应用~！");
        Events.ApplicationQuitEvent -= onAppQuit;

        masterReleaser?.Destroy();
        masterReleaser = null;

        assetsUpdater?.Destroy();
        assetsUpdater = null;
    }

    /// <summary>
    /// 更新最终完成
    /// </summary>
    private void updateFinalFinish()
    {
        // Runs only when UpdateManager_UpdateAssets reports completion.
        assetsUpdater?.Destroy();
        assetsUpdater = null;

        StopWatchSingle.Instance.Start();
        // version.bin is written only here, after the updater reports completion, so the next
        // launch reads the server version as local.
        serverAsVersion.Save(FileUtil.AssetPath + "/version.bin");
        GameManager.curAssetVersion = serverAsVersion;
        serverAsVersion = null;

        masterReleaser?.Destroy();
        masterReleaser = null;

        if (delayOpenPanelHandle != 0)
        {
            Events.KillInvoke(delayOpenPanelHandle);
            delayOpenPanelHandle = 0;
        }

        // Only the reference is dropped; CloseUpdateLoadingPanel below destroys the shared panel
        // instance.
        updatePanel = null;

        Events.ApplicationQuitEvent -= onAppQuit;

        localAsVersion = null;

        masterAsVersion = null;

        GameSeerUIManager.CloseUpdateLoadingPanel();

        Debug.Log(string.Format("保存更新信息，耗时：{0}", StopWatchSingle.Instance.StopWithTime()));

        // The callback runs last, after every field and listener has been cleared.
        var tempCallBack = updateFinalCompleteCallBack;
        updateFinalCompleteCallBack = null;
        if (tempCallBack != null)
        {
            tempCallBack(true);
        }
    }

    /// <summary>
    /// 删除掉沙盒版本低于1的所有文件，需要重新熏染
    /// </summary>
    private void uninstallLowerV1Assets()
    {
        //本地的沙盒目录有两个版本配置文件需要卸载
        var headFilePath = FileUtil.AssetPath + "/filehead.bin";
        // filehead.bin is deleted unconditionally; filestructure.bin is rewritten keeping only
        // plain files that have no .meta file.
        FileUtil.DeleteFile(headFilePath);

        var structureFilePath = FileUtil.AssetPath + "/filestructure.bin";
        if (File.Exists(structureFilePath))
        {
            // Collects the entries that survive, to be saved in place of the old file.
            var structure = new FileStructure(EFileStructure.None);
            var fileStream = new FileStream(structureFilePath, FileMode.Open);
            var reader = new BinaryReader(fileStream);

            //向下兼容
            reader.ReadUInt16();

            //主数据
            var fileHeadCount = reader.ReadInt32();
            for (int i = 0; i < fileHeadCount; i++)
            {
                //读取FileHead
                var fileHead = new FileHead();
                fileHead.relativeFilePath = reader.ReadString();
                fileHead.fileSize = reader.ReadSingle();
                var structureType = reader.ReadByte();
                // Location bytes outside 0 to 3 leave StructureType at its default.
                if (structureType == 0)
                {
                    fileHead.StructureType = EFileStructure.InWeb;
                }
                else if (structureType == 1)
                {
                    fileHead.StructureType = EFileStructure.InAssetPath;
                }
                else if (structureType == 2)
                {
                    fileHead.StructureType = EFileStructure.InStreamingPath;
                }
                else if (structureType == 3)
                {
                    fileHead.StructureType = EFileStructure.InResourcesPath;
                }
                fileHead.md5Code = reader.ReadString();
                structureType = reader.ReadByte();
                fileHead.fileSaveType = (EFileSaveType)structureType;

                var metaFilePath = FileUtil.AssetPath + "/" + fileHead.relativeFilePath + ".meta";
                // An entry is dropped, together with its file and .meta, when it is not saved as
                // Normal or a .meta file sits beside it.
                if (fileHead.fileSaveType != EFileSaveType.Normal || File.Exists(metaFilePath))
                {
                    //对于不是明文将直接删除掉，因为是不可解压的压缩包，如果是加密的也会在启动时进行解密
                    FileUtil.DeleteFile(FileUtil.AssetPath + "/" + fileHead.relativeFilePath);

                    //对于包含了meta的文件也直接删除，如果里面是压缩包需要解压，属于需要重置的文件
                    FileUtil.DeleteFile(metaFilePath);
                }
                else
                {
                    structure.AddFile(fileHead);
                }
            }

            // The reader and stream are closed before the file is deleted and rewritten at the
            // same path.
            reader.Close();
            reader.Dispose();
            fileStream.Close();
            fileStream.Dispose();
            fileStream = null;

            File.Delete(structureFilePath);
            structure.SaveData(structureFilePath, false, false);
        }

        // Final sweep of the whole tree: each remaining .meta file is deleted along with its data
        // file. Path.ChangeExtension with null strips ".meta", so "a/b.ab.meta" becomes "a/b.ab".
        string[] metaFiles = Directory.GetFiles(FileUtil.AssetPath, "*.meta", SearchOption.AllDirectories);
        for (int j = 0, max = metaFiles.Length; j < max; j++)
        {
            var metaFile = metaFiles[j];
            FileUtil.DeleteFile(metaFile);
            FileUtil.DeleteFile(Path.ChangeExtension(metaFile, null));
        }
    }
}
