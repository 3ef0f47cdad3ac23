/*
 * Updates the game's downloadable assets. It compares the local filestructure.bin manifest with
 * the one fetched from the CDN, downloads changed or new files, decompresses compressed downloads,
 * verifies MD5s and rewrites the local manifest. Each stage finishes through a callback that
 * starts the next one: server manifest, compare, network check, download, decompress, verify and
 * then complete. Verification failures send the bad files back into another download round. Every
 * failure path shows a message box whose confirm button quits the game. The completion callback
 * fires only on success.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

class UpdateManager_UpdateAssets
{
	/// <summary>
	/// Arguments are the downloaded MB, the total MB, the loaded file count and the total file
	/// count.
	/// </summary>
	const string updateAssetTip = "正在更新资源{0}MB/{1}MB ({2}/{3})";
	/// <summary>
	/// 1024 × 1024, so byte counts divide by it to give MB, and manifest sizes multiply by it to
	/// give bytes.
	/// </summary>
	const double MB = 1048576.0;

	string cdnURL;
	System.Action updateCompleteCallBack;
	AssetVersion serverAsVersion;
	FileStructure localFileStructure;
	FileStructure serverFileStructure;
	Dictionary<string, FileHead> dicAssetFiles;
	DownLoadTask assetLoader;
	/// <summary>
	/// Set when a server file is missing locally and its load type is not Normal. Such files are
	/// skipped here, and updateComplete saves the server manifest for them.
	/// </summary>
	bool needInGameLoad = false;

	UpdateLoadingPanel updatePanel;
	List<FileHeadDecompressItem> listDecompress = null;

	UpdateManager_Decompress decompresser;
	UpdateManager_VerifyAsset verifyer;

	float totalUpdateFileSize = 0;
	/// <summary>
	/// Counts download rounds begun by beginLoadAssets. onVerifyComplete retries only while it is
	/// below 3.
	/// </summary>
	private int curLoadCount;

    
    /// <summary>
    /// Returns the instance so the caller can later call Destroy on it.
    /// </summary>
    internal static UpdateManager_UpdateAssets Start(string cdnURL,AssetVersion serverAsVersion,System.Action completeCallBack)
	{
		UpdateManager_UpdateAssets updateAssets = new UpdateManager_UpdateAssets();
		updateAssets.updateAssets(cdnURL, serverAsVersion, completeCallBack);
        return updateAssets;
    }

	void updateAssets(string cdnURL,AssetVersion serverAsVersion,System.Action completeCallBack)
    { 
		this.cdnURL = cdnURL;
        this.serverAsVersion = serverAsVersion;
		this.updateCompleteCallBack = completeCallBack;

		updatePanel = GameSeerUIManager.OpenUpdateLoadingPanel();
		updatePanel.SetLocalAssetVersion(GameManager.curAssetVersion.assetVersion);
		updatePanel.SetServerAssetVersion(serverAsVersion.assetVersion);

		// 更新资源
		Log.Debug("Begin to load local file structure ~!");
		var localFileStructureFile = FileUtil.AssetPath + "/filestructure.bin";
		// Without a local manifest there is nothing to compare against, so the update stops here
		// and the completion callback is never called.
		if(File.Exists(localFileStructureFile))
        {
            localFileStructure = new FileStructure(EFileStructure.None);

            localFileStructure.ReadData(localFileStructureFile);

			Log.Debug("Request server filestructure~!");
			// The result arrives in onGetServerFileStructure with a success flag.
			FileUtil.WebRequestBytes(FileUtil.GetUrl(cdnURL + "filestructure.bin"), null, null, onGetServerFileStructure);
		}
        else
        {
			GameSeerUIManager.ShowMessageBox("本地文件结构已损坏，请重新启动游戏！", GameManager.Quit, null, "确定", "取消", "温馨提示");
			return;
		}
	}

    void onGetServerFileStructure(bool bl, byte[] bytes)
    {
        if (bl)
        {
            Log.Debug("On get server file header file!");

            serverFileStructure = new FileStructure(EFileStructure.InWeb);
            serverFileStructure.ReadData(bytes);

            // compareFileStructure later reads GetExtendFiles from this structure, so Extend runs
            // first.
            serverFileStructure.Extend(false);

            compareFileStructure();
        }
        else
        {
			GameSeerUIManager.ShowMessageBox("无法连接到更新服,请退出重启再试！", GameManager.Quit, null, "确定", "取消", "温馨提示");
			return;
        }
    }

	void compareFileStructure()
    {
		Log.Debug("compare file structure~!");
		var files = serverFileStructure.GetExtendFiles();
		List<DownLoadFileInfo> waitDownLoadFiles = new List<DownLoadFileInfo>();
		Dictionary<string, FileHead> dicDownLoadFilesInfo = new Dictionary<string, FileHead>();
        dicAssetFiles = new Dictionary<string, FileHead>(serverFileStructure.dicOriginalFiles.Count);

        listDecompress = new List<FileHeadDecompressItem>();

        FileHead tmpFileHead;

		// A file is skipped when the local copy has the same path and MD5; it is kept in
		// dicAssetFiles only if that copy lives in the asset path. A new file whose load type is
		// not Normal is deferred. Any other file, whether changed or new, is recorded and queued
		// through its original file.
		foreach (var kv in files)
        {
            var fileInfo = kv;

            if (localFileStructure.dicOriginalFiles.TryGetValue(fileInfo.relativeFilePath,out tmpFileHead))
            {
				if(fileInfo.md5Code == tmpFileHead.md5Code)
                {
					if(tmpFileHead.StructureType == EFileStructure.InAssetPath)
                    {
						dicAssetFiles[tmpFileHead.relativeFilePath] = tmpFileHead;
                    }
					continue;
                }
            }
            else
            {
                if (fileInfo.loadType != EFileExtendLoadType.Normal)
                {
                    needInGameLoad = true;
                    continue;
                }
            }
            dicAssetFiles[fileInfo.relativeFilePath] = fileInfo;

            // Several extended files can map to one original file. dicDownLoadFilesInfo makes sure
            // each original is queued only once.
            var downloadFileHead = serverFileStructure.GetOriginalFileWithExtendFile(fileInfo);

			if (!dicDownLoadFilesInfo.ContainsKey(downloadFileHead.relativeFilePath))
            {
                var path = FileUtil.AssetPath + "/" + downloadFileHead.relativeFilePath;

                // Zero-size files are written directly with FileUtil.SaveFile and never downloaded
                // or decompressed.
                if (downloadFileHead.fileSize == 0)
                {
					FileUtil.SaveFile(path, null);
					continue;
                }

				var metaFile = new MetaFile
				(
					path + ".meta",
					0
				);

                // If the meta's recorded MD5 differs from the server's, the local file is deleted
                // and the meta is reset to Uninit for the new MD5. A matching meta keeps its
                // state.
                if (metaFile.fileMd5!=downloadFileHead.md5Code)
                {
					FileUtil.DeleteFile(path);

					metaFile.fileMd5 = downloadFileHead.md5Code;
					metaFile.fileState = EFileState.Uninit;
                }

				var downLoadInfo = new DownLoadFileInfo
				(
                   cdnURL + downloadFileHead.relativeFilePath
                 , path
				 , metaFile
				);
                downLoadInfo.needEncryptUrl = true;
                // Manifest sizes are in MB. For example, 2.5 becomes 2621440 bytes.
                downLoadInfo.fileSize = (long)(downloadFileHead.fileSize * MB);

                downLoadInfo.maxTryLoadTimes = 5;

                waitDownLoadFiles.Add(downLoadInfo);
				dicDownLoadFilesInfo.Add(downloadFileHead.relativeFilePath, downloadFileHead);
				if(downloadFileHead.isCompressFile)
                {
					listDecompress.Add
					(
						new FileHeadDecompressItem
						(
							downloadFileHead, 
						    metaFile,
							null,
							3
						));
                }
			}
        }

        // Downloads come first. If there are none, queued decompression runs. If there is neither,
        // the update completes at once.
        if (waitDownLoadFiles.Count > 0)
        {
			curLoadCount = 0;
            loadAssets(waitDownLoadFiles);
        }
        else if(listDecompress.Count>0)
		{
			decompresser = UpdateManager_Decompress.Start(listDecompress, onLoadFileDecompressComplete);
        }
        else
        {
			updateComplete();
		}
    }

    void loadAssets(List<DownLoadFileInfo> waitLoadFilesAry)
    {
		assetLoader = new DownLoadTask(waitLoadFilesAry,onAssetsLoadCompleted,onLoadProgress)  ;
        assetLoader.RefreshTotalSize();
        checkNet();
    }

	void checkNet()
    {
		// On LAN the download starts directly. On mobile data the user is first asked, with the
		// total size shown, and cancel quits. With no network it starts anyway when
		// forbidenSSLCertificate is set; otherwise the prompt's confirm runs checkNet again.
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			beginLoadAssets();
		}
		else if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			// TotalFileSize is in bytes. For example, 5242880 bytes becomes 5.00 MB in the prompt.
			totalUpdateFileSize = (float)(assetLoader.TotalFileSize / MB);
			string sizeStr = totalUpdateFileSize.ToString("0.00");
			GameSeerUIManager.ShowMessageBox("更新文件总计" + sizeStr + "MB,你目前正在使用移动网络，是否继续更新？", beginLoadAssets, GameManager.Quit, "确定", "取消", "温馨提示");
		}
        else
        {
            if (FileUtil.forbidenSSLCertificate)
            {
                 beginLoadAssets();
            }
            else
            {
                GameSeerUIManager.ShowMessageBox("没有检测到可用网络，请开启网络连接后再试！", checkNet, null, "确定", "取消", "温馨提示");
            }
		}
	}

	void beginLoadAssets()
	{
        // A second running instance, unless exempted, stops the download before it starts and
        // quits.
        if (!AppManager.IsWinMultiRunExemptedCheck && AppManager.GetCurProcessCount() > 1)
        {
            GameSeerUIManager.ShowMulityOpenMsgBox(GameManager.Quit);
			return;
        }

        ++curLoadCount;

		updatePanel = GameSeerUIManager.OpenUpdateLoadingPanel();
		updatePanel.ShowProgress();
		// Recomputed here because the LAN path never passes through the mobile-data prompt that
		// also sets it.
		totalUpdateFileSize = (float)(assetLoader.TotalFileSize / MB);

		assetLoader.Start();
	}

	void onLoadProgress(float progress)
    {
		updatePanel.SetProgress(progress);
		// LoadedSize is in bytes and is shown as MB against the total, together with the loaded
		// and total file counts.
		float downloadFileSize = (float)(assetLoader.LoadedSize / MB);
		updatePanel.SetTip(string.Format(updateAssetTip, downloadFileSize.ToString("0.00"),totalUpdateFileSize.ToString("0.00"),assetLoader.LoadedCount,assetLoader.TotalLoadCount));
	}

    void onAssetsLoadCompleted(bool isSuccess,DownLoadTask loadTask)
	{
		// The loader is disposed on both outcomes. On success, decompression runs before
		// verification when any compressed files were queued.
		if (isSuccess)
		{
			assetLoader.Dispose();
			assetLoader = null;

			if (listDecompress.Count > 0)
			{
				decompresser = UpdateManager_Decompress.Start(listDecompress, onLoadFileDecompressComplete);
			}
			else
			{
				//校验
				//校验文件
				verifyer = UpdateManager_VerifyAsset.Start(dicAssetFiles, FileUtil.AssetPath,onVerifyComplete);
			}
		}
		else
		{
			assetLoader.Dispose();
			assetLoader = null;
			GameSeerUIManager.ShowMessageBox("资源更新失败，请重启后再试！", GameManager.Quit, null, "确定", "取消", "温馨提示");
		}
	}

	void onLoadFileDecompressComplete()
    {
		decompresser?.Destroy();
		decompresser = null;

		for(int i=0,count = listDecompress.Count;i< count;++i)
        {
			var item = listDecompress[i];
			// Path.ChangeExtension with null strips ".meta", so "x.pak.meta" deletes "x.pak": the
			// downloaded compressed file goes, then its meta.
			File.Delete(Path.ChangeExtension(item.srcMetaFile.metaPath,null));
			File.Delete(item.srcMetaFile.metaPath);
			item.Dispose();
        }
		listDecompress = null;

		//校验文件
		verifyer = UpdateManager_VerifyAsset.Start(dicAssetFiles, FileUtil.AssetPath, onVerifyComplete);
	}

	void onVerifyComplete(List<FileHead> listDifferent)
    {
		verifyer?.Destroy();
		verifyer = null;

        // Files with a bad MD5 are downloaded again while fewer than three rounds have started.
        // After that they are logged and the user can only quit.
        if (listDifferent.Count > 0)
        {
            if (curLoadCount < 3)
            {
				//删除异常文件
				List<DownLoadFileInfo> waitDownLoadFiles = new List<DownLoadFileInfo>();
				listDecompress = new List<FileHeadDecompressItem>();

				for (int i=0;i< listDifferent.Count;i++)
                {
					var fileHead = serverFileStructure.GetOriginalFileWithExtendFile(listDifferent[i]);
					// FindIndex returns the first entry mapping to the same original file. An
					// index below i means this original was already queued in this loop.
					if (listDifferent.FindIndex(f => serverFileStructure.GetOriginalFileWithExtendFile(f) == fileHead) < i) continue;
					string localPath = FileUtil.AssetPath + "/" + fileHead.relativeFilePath;
                    Debug.LogError(localPath+"::File is bad,need redownloap~!");

					string metaFilePath = localPath + ".meta";

					// The old meta is deleted and a new one is created with the server MD5, so the
					// retry treats the file as new.
					File.Delete(metaFilePath);
					var metaFile = new MetaFile(metaFilePath,0);
                    metaFile.fileMd5 = fileHead.md5Code;
                    if (fileHead.isCompressFile)
                    {
						listDecompress.Add
						(
							new FileHeadDecompressItem
							(
								fileHead,
								metaFile,
								null,
								3
							)
						);
					}

					File.Delete(localPath);

					DownLoadFileInfo downLoadInfo = new DownLoadFileInfo
					(
					   cdnURL + fileHead.relativeFilePath,
					   localPath,
					   metaFile
					);
					downLoadInfo.needEncryptUrl = true;
					downLoadInfo.fileSize = (long)(fileHead.fileSize * MB);
					downLoadInfo.maxTryLoadTimes = 5;

					waitDownLoadFiles.Add(downLoadInfo);

				}
				//再次加载异常文件
				loadAssets(waitDownLoadFiles);
            }
            else
            {
				//直接报错
				for (int i = 0; i < listDifferent.Count; i++)
				{
					Log.Error(listDifferent[i].relativeFilePath+" 无法更到最新！");
				}

				GameSeerUIManager.ShowMessageBox("无法下载到正确的资源文件，请重启后尝试修复！", GameManager.Quit, null, "确定", "取消", "温馨提示");
			}
            

		}
        else
        {
            // Once every file verifies, the per-file .meta records are removed.
            foreach (var kv in dicAssetFiles)
            {
				File.Delete(FileUtil.AssetPath + "/"+kv.Key+".meta");
            }

			updateComplete();
		}
	}

    void updateComplete()
    {
		Log.Debug("update assets finish~!");

		var serverFilestructurePath = FileUtil.AssetPath + "/server_filestructure.bin";
		// The server manifest is kept only while some files are deferred. Otherwise any stale copy
		// is deleted.
		if (needInGameLoad)
        {
			serverFileStructure.SaveData(serverFilestructurePath,false,false);
        }
        else
        {
			if (File.Exists(serverFilestructurePath))
            {
				File.Delete(serverFilestructurePath);
            }
        }

		var extendFiles = serverFileStructure.GetExtendFiles();
	    var filestructure = new FileStructure(EFileStructure.None);
		// The new local manifest keeps Resources and StreamingAssets entries from the old one.
		// Asset-path files that the server no longer lists are deleted from disk, and every
		// verified asset is then added as an asset-path entry.
		foreach (var file in localFileStructure.dicOriginalFiles)
		{
			if (file.StructureType == EFileStructure.InResourcesPath || file.StructureType == EFileStructure.InStreamingPath)
			{
				filestructure.AddFile(file);
			}
			if (file.StructureType == EFileStructure.InAssetPath && !extendFiles.ContainsKey(file.relativeFilePath))
			{
				FileUtil.DeleteFile(FileUtil.AssetPath + "/" + file.relativeFilePath);
			}
		}

        foreach (var kv in dicAssetFiles)
		{
			kv.Value.StructureType = EFileStructure.InAssetPath;
			filestructure.AddFile(kv.Value);
		}

		filestructure.SaveData(FileUtil.AssetPath + "/filestructure.bin",false,false);

		// The callback is cleared before it is invoked, so it runs at most once.
		var completeCallBack = updateCompleteCallBack;
		updateCompleteCallBack = null;
		completeCallBack?.Invoke();
	}

	/// <summary>
	/// Stops any running loader, decompressor or verifier and destroys both manifests. Clearing the
	/// callback means a later updateComplete invokes nothing.
	/// </summary>
	internal  void Destroy()
	{
		assetLoader?.Dispose();
		assetLoader = null;

		decompresser?.Destroy();
		decompresser = null;

		verifyer?.Destroy();
		verifyer = null;

		serverFileStructure?.Destroy(true);
		serverFileStructure = null;

		localFileStructure?.Destroy(true);
		localFileStructure = null;

		updateCompleteCallBack = null;
        dicAssetFiles = null;
		cdnURL = null;
		serverAsVersion = null;
		updatePanel = null;
		listDecompress = null;
	}

}
