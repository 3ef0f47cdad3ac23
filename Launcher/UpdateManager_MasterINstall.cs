/*
 * Downloads and launches a full Windows reinstall of the client. It first reads a per-channel
 * website record from the CDN, which can stop the flow, open a page and quit, or supply the
 * package URL; otherwise the URL is built from the CDN, channel and software version. The package
 * is downloaded into an install folder, asking first on a carrier network, then unpacked on a
 * worker thread. Next the setup file is located, a newer Update.exe is copied into the working
 * directory, and the updater is started with the setup folder before the game quits. Each step
 * calls the next through callbacks, and the loading panel opened in beginLoadInstallFile is used
 * by every later step.
 */
using UnityEngine;
using UnityEngine.Events;
using RealGame;
using System;
using System.IO;
using System.Net;

internal class UpdateManager_MasterInstall
{
    /// <summary>
    /// Opened in beginLoadInstallFile; the download, unpack and launch steps write progress and
    /// tips to it.
    /// </summary>
    private UpdateLoadingPanel updatePanel;

    /// <summary>
    /// Set from the website record when its option is DownLoad; otherwise built in
    /// win_beginCheckAndDownload.
    /// </summary>
    private string installUrl = null;

    /// <summary>
    /// Used only by the carrier-network size probe; reset to 5 and 0 each time
    /// win_beginCheckAndDownload runs.
    /// </summary>
    private int maxTryRequestCount = 0;
    private int curTryRequestCount = 0;

    /// <summary>
    /// Local package path; the same file is later handed to ThreadZipDecodeTask as the archive to
    /// unpack.
    /// </summary>
    private string savePath;

    private string cdnURL;
    private AssetVersion serverAsVersion;

    /// <summary>
    /// Total size text in MB for the progress tip; stays "0.00" until the download task reports a
    /// size.
    /// </summary>
    private string installSizeStr = "0.00";
    private DownLoadTask installDownLoadTask;

    /// <summary>
    /// Where a newer Update.exe was found, or null if none was found; updateRootPath is the folder
    /// holding the setup file.
    /// </summary>
    private string srcUpdatePath = null;
    private string updateRootPath = null;
    /// <summary>
    /// Relative, so it resolves against the process working directory.
    /// </summary>
    private string updateFileName = "Update.exe";

    /// <summary>
    /// Failed launches allowed before the user is asked; the count resets only when the user picks
    /// retry.
    /// </summary>
    private int tryStartUpdateCount = 0;
    private int tryStartUpdateTotalCount = 20;

    /// <summary>
    /// The returned object holds all the state that the later asynchronous callbacks rely on.
    /// </summary>
    internal static UpdateManager_MasterInstall Start(string cdnURL, AssetVersion serverAsVersion)
    {
        UpdateManager_MasterInstall owner = new UpdateManager_MasterInstall();
        owner.installMaster(cdnURL, serverAsVersion);

        return owner;
    }

    private void installMaster(string cdnURL, AssetVersion serverAsVersion)
    {
        // Unless exempted, a second running copy stops here with a message whose callback quits.
        if (AppManager.IsWinMultiRunExemptedCheck == false)
        {
            if (AppManager.GetCurProcessCount() > 1)
            {
				GameSeerUIManager.ShowMulityOpenMsgBox(GameManager.Quit);
                return;
            }
        }

        this.cdnURL = cdnURL;
        this.serverAsVersion = serverAsVersion;

        // The response is handled in onGetSoftWebsite.
        string configUrl = FileUtil.GetUrl(cdnURL + "softwebsite.bin", 2);
        Debug.Log("configUrl" + "=" + configUrl);
        FileUtil.WebRequestBytes(configUrl, null, null, onGetSoftWebsite, null);
    }

    private void onGetSoftWebsite(bool success, byte[] bytes)
    {
        // Cleared first so a request failure or a missing channel record falls through to the
        // built default URL.
        installUrl = null;
        Debug.Log(string.Format("on website response,is success:{0}", success));
        if (success)
        {
            SoftWebsite website = SoftWebsite.ReadData(bytes, SDKManager.CurChanelId);
            if (website != null)
            {
                switch (website.option)
                {
                    case ESoftWebsiteOption.None:
                        {
                            // None ends the flow: nothing is downloaded and no panel is opened.
                            return;
                        }
                    case ESoftWebsiteOption.Open:
                        {
                            PlatformBridge.OpenURL(website.url);
                            // Quit runs 0.5 s after the page is opened rather than at once.
                            Events.AddTimeInvoke(0.5f, GameManager.Quit);
                            return;
                        }
                    case ESoftWebsiteOption.DownLoad:
                        {
                            installUrl = website.url;
                        }
                        break;
                }
            }
            else
            {
                Debug.Log(string.Format("Can't find channel:{0} 's website config~!", SDKManager.CurChanelId));
            }
        }
        win_beginCheckAndDownload();
    }

    private void win_beginCheckAndDownload()
    {
        // The multi-instance check is repeated here as well.
        if (AppManager.IsWinMultiRunExemptedCheck == false)
        {
            if (AppManager.GetCurProcessCount() > 1)
            {
				GameSeerUIManager.ShowMulityOpenMsgBox(GameManager.Quit);
                return;
            }
        }

        // No separator is added after cdnURL, so it must end with one; with channel Abc and
        // version 1.2.3 the URL is cdnURL + "apks/cross-abc-1.2.3.zip".
        if (string.IsNullOrEmpty(installUrl))
        {
            installUrl = string.Format("{0}apks/{1}-{2}-{3}.zip",
                               cdnURL,
                               "cross",
                               SDKManager.CurChanelId.ToString().ToLower(),
                               serverAsVersion.softwareVersion);
        }

        if (installUrl.Contains("test"))
        {
            Debug.Log("InstallExeUrl:" + installUrl);
        }

        maxTryRequestCount = 5;
        curTryRequestCount = 0;
        beginLoadInstallFile();
    }

    private void beginLoadInstallFile()
    {
        string installFolder = FileUtil.DataPath + "/install";

        savePath = string.Format("{0}/{1}-{2}-{3}.exe",
                                                   installFolder,
                                                   "cross",
                                                   SDKManager.CurChanelId.ToString().ToLower(),
                                                   serverAsVersion.softwareVersion);
        updatePanel = GameSeerUIManager.OpenUpdateLoadingPanel();
        updatePanel.SetLocalAssetVersion(0);
        updatePanel.SetServerAssetVersion(0);

        // A package already on disk from an earlier run is unpacked without downloading again.
        if (File.Exists(savePath))
        {
            decodeWinInstallFile();
        }
		else
		{
			// Otherwise the whole install folder is removed, including anything left unpacked by
			// earlier runs.
			if(Directory.Exists(installFolder))
				Directory.Delete(installFolder, true);

			if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
			{
				loadInstallFile();
			}
			else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			{
				try
				{
					curTryRequestCount++;

					// This request is synchronous and blocks for up to the 5000 ms timeout; it is
					// used only to read ContentLength for the prompt.
					HttpWebRequest req = HttpWebRequest.Create(FileUtil.GetUrl(installUrl, 2)) as HttpWebRequest;
					req.Timeout = 5000;
					HttpWebResponse myResponse = req.GetResponse() as HttpWebResponse;
					long totalBytes = myResponse.ContentLength;
					req.Abort();
					myResponse.Close();
					myResponse.Dispose();
					req = null;
					// For example, 52428800 bytes gives "50.00".
					string downfileSize = ((float)(totalBytes / (1024.0f * 1024.0f))).ToString("0.00");

					GameSeerUIManager.ShowMessageBox(string.Format("下载文件总计{0}MB,你目前正在使用移动网络，是否继续下载？", downfileSize), loadInstallFile, GameManager.Quit, "确定", "取消");
				}
				catch (Exception)
				{
					// The counter rises before each probe, so at most five probes run; after the
					// fifth failure 5 < 5 is false and the quit message appears. Each retry also
					// reopens the panel.
					if (curTryRequestCount < maxTryRequestCount)
					{
						beginLoadInstallFile();
					}
					else
					{
						GameSeerUIManager.ShowMessageBox("无法下载到资源,请退出重启再试！", GameManager.Quit, null, "确定", "取消");
					}
				}
			}
			else
			{
				// Confirming re-enters this method without touching the retry counters; cancel
				// does nothing.
				GameSeerUIManager.ShowMessageBox("没有检测到可用网络，请开启网络连接后再试！", beginLoadInstallFile, null, "确定", "取消");
			}
		}
    }

    private void loadInstallFile()
    {
        // Completion and progress are reported through the two callbacks passed to the task below.
        DownLoadFileInfo fileInfo = new DownLoadFileInfo(installUrl, savePath, null, null);
        fileInfo.needEncryptUrl = true;
        fileInfo.maxTryLoadTimes = 5;

        updatePanel.ShowProgress();
        updatePanel.SetProgress(0);

        installDownLoadTask = new DownLoadTask(fileInfo, onInstallFileLoadComplete, onInstallFileProgress);
        installDownLoadTask.Start();
    }

    private void onInstallFileLoadComplete(bool isSuccess, DownLoadTask downLoadTask)
    {
        // Both branches dispose the task and clear the field before acting on the result.
        if(isSuccess == false)
        {
            installDownLoadTask.Dispose();
            installDownLoadTask = null;

            GameSeerUIManager.ShowMessageBox("资源下载失败，请重启后再试！", GameManager.Quit, null, "确定", "取消");
        }
        else
        {
            installDownLoadTask.Dispose();
            installDownLoadTask = null;

            Debug.Log("Install file load complete~!");
            decodeWinInstallFile();
        }
    }

    private void onInstallFileProgress(float progress)
    {
        // A size below 10 counts as not yet known, so it is refreshed and the text rebuilt on each
        // callback until it reaches 10; 31457280 bytes gives "30.00".
        if (installDownLoadTask.TotalFileSize < 10)
        {
            installDownLoadTask.RefreshTotalSize();
            installSizeStr = ((float)(installDownLoadTask.TotalFileSize / (1024.0f * 1024.0f))).ToString("0.00");
        }

        updatePanel.SetProgress(progress);
        updatePanel.SetTip(string.Format("正在下载安装文件{0}MB/{1}MB", 
            ((float)(installDownLoadTask.LoadedSize / (1024.0f * 1024.0f))).ToString("0.00"), 
            installSizeStr));
    }

    private void decodeWinInstallFile()
    {
        Debug.Log("begin setup:" + savePath);

        // Reached both for an existing package and after a download, so the file is checked again
        // here.
        if(File.Exists(savePath) == false)
        {
            GameSeerUIManager.ShowMessageBox("安装文件未找到，请重启后再试！", GameManager.Quit, null, "确定", "取消");
            return;
        }

        updatePanel.ShowProgress();
        updatePanel.SetTip("正在解压文件...");

        string toPath = FileUtil.GetParentDirectory(savePath);
        // Unpacks into the package's own folder; the task is not stored, and results arrive only
        // through the two callbacks.
        ThreadZipDecodeTask task = new ThreadZipDecodeTask(savePath, toPath, null, onDecodeInstallFileProgress, onDecodeInstallFileComplete);
    }

    private void onDecodeInstallFileProgress(float progress)
    {
        // Decode callbacks are posted through SynchToMainThread before they touch the panel or
        // files.
        SynchToMainThread.Instance.Post(updatePanel.SetProgress, progress);
    }

    private void onDecodeInstallFileComplete()
    {
		SynchToMainThread.Instance.Post(winInstalling);
    }

    private void winInstalling()
    {
        updatePanel.SetProgress(1);
		Debug.Log("解压完成~！");
        // The archive is deleted before the setup search, so a later run will download it again.
        File.Delete(savePath);

		string setupName = string.Format("{0}-{1}-{2}.setup",
                                                   "cross",
                                                   SDKManager.CurChanelId.ToString().ToLower(),
                                                   serverAsVersion.softwareVersion);

		// Searches the whole install folder for cross-{channel}-{version}.setup; the folder it is
		// found in becomes updateRootPath.
		string installSetup = FindSetup(FileUtil.GetParentDirectory(savePath), setupName);
		if(string.IsNullOrEmpty(installSetup))
        {
			Debug.LogError("未找到安装文件：" + setupName + "，安装失败！");
            GameSeerUIManager.ShowMessageBox("没有找到安装文件，安装失败！", GameManager.Quit, null, "确定", "取消");
            return;
        }

        updateRootPath = Path.GetDirectoryName(installSetup);
        // Looks first for Update.exe at DataPath's relative position inside the unpacked tree
        // (DataPath cwd/Game_Data gives root/Game_Data/Update.exe), then in DataPath itself; if
        // neither exists, the Update.exe already in the working directory is used.
        string subFolder = Path.GetRelativePath(Environment.CurrentDirectory, FileUtil.DataPath);
        srcUpdatePath = Path.Combine(updateRootPath, subFolder, updateFileName);

        if (File.Exists(srcUpdatePath) == false)
        {
            srcUpdatePath = Path.Combine(FileUtil.DataPath, updateFileName);
            if (File.Exists(srcUpdatePath) == false)
            {
                srcUpdatePath = null;
            }
        }

        if (string.IsNullOrEmpty(srcUpdatePath) == false)
        {
            replaceNewUpdate();
        }
        else
        {
            // 直接运行更新程序
            startUpdate();
        }
    }

    private void replaceNewUpdate()
    {
        try
        {
            Debug.Log("copy update file:" + srcUpdatePath + "=>" + updateFileName);
            // Overwrites Update.exe in the working directory; a locked file throws and leads to
            // the prompt below.
            File.Copy(srcUpdatePath, updateFileName, true);

            updatePanel.SetTip("正在启动更新程序...");
            Events.AddTimeInvoke(1, startUpdate);
        }
        catch (Exception)
        {
            GameSeerUIManager.ShowMessageBox("你的更新程序正在被占用，请关闭后再试，是否再次尝试？", () =>
            {
				// Retrying waits 0.5 s; cancelling calls Application.Quit, not GameManager.Quit.
				Events.AddTimeInvoke(0.5f, replaceNewUpdate);
            }, Application.Quit, "确定", "取消");
        }
    }

    private void startUpdate()
    {
        Debug.Log("star update progress~!");

        if (File.Exists(updateFileName) == false)
        {
            GameSeerUIManager.ShowMessageBox("你的更新程序缺失，无法继续更新！", Application.Quit, null, "确定", "取消");
            return;
        }

		// 启动更新
		string updatePath = updateFileName;

		string assetsName = "cross.exe";

		// For example: Update.exe "install/pkg" "./" "cross.exe", with the setup folder given
		// relative to the working directory.
		string cmdLine = updatePath + 
			" \"" + Path.GetRelativePath(Environment.CurrentDirectory, updateRootPath) + "\"" + 
			" \"./\"" + 
			" \"" + assetsName + "\"";

        Debug.Log("start cmd:" + cmdLine);

        // A return of 0 is taken as a successful launch, and the game quits.
        if (AppManager.CallOtherProcess(cmdLine) == 0)
        {
            GameManager.Quit();
        }
        else
        {
            tryStartUpdateCount++;
            // Retries every 0.5 s; the user is asked only after the 21st failure, since the check
            // is a strict greater-than against 20.
            if (tryStartUpdateCount > tryStartUpdateTotalCount)
            {
				GameSeerUIManager.ShowMessageBox("无法运行更新程序，是否重试？", () =>
			    {
				    tryStartUpdateCount = 0;
				    startUpdate();
				}, Application.Quit, "确定", "取消");
            }
			else
				Events.AddTimeInvoke(0.5f, startUpdate);
        }
    }

	/// <summary>
	/// Depth-first search that checks the folder itself before its subfolders, in the order
	/// Directory.GetDirectories returns them; gives the first match, or null if there is none.
	/// </summary>
	private string FindSetup(string findFolder, string setupFileName)
	{
		string setupFile = Path.Combine(findFolder, setupFileName);
		if(File.Exists(setupFile))
		{
			return setupFile;
		}
		else
		{
			string[] subFolders = Directory.GetDirectories(findFolder);
			for(int i = 0, icnt = subFolders.Length; i < icnt; ++i)
			{
				string subFolder = subFolders[i];
				string foundPath = FindSetup(subFolder, setupFileName);
				if (string.IsNullOrEmpty(foundPath) == false)
					return foundPath;
			}
		}

		return null;
    }
}
