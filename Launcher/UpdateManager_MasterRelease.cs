/*
 * Copies the master assets bundled with the build into the writable asset folder on first run and
 * writes the merged file index that marks this as done. Start returns at once through the callback
 * when AssetPath/filestructure.bin already exists. Otherwise it saves the channel flag from
 * partialconfig.bin, collects file heads from the index in Resources and then from the one in
 * StreamingAssets, and copies or writes each file one at a time while updating a progress panel.
 * Compressed files are queued for UpdateManager_Decompress, and their source archives and metadata
 * are deleted afterwards. finishMasterRelease flattens all heads into one index saved to AssetPath
 * and then calls the completion callback once.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using RealGame;

internal class UpdateManager_MasterRelease
{
    /// <summary>
    /// Holds heads from Resources first and then from StreamingAssets; curReleaseIndex walks this
    /// list in order and releaseCount stores its length.
    /// </summary>
    private List<FileHead> listMasterFileHeads;
    private int releaseCount;
    private int curReleaseIndex;

    // 释放启动文件完成回调
    private Action releaseMasterCompleteCallBack;

    private UpdateLoadingPanel updatePanel;
    /// <summary>
    /// Filled by checkDecompress with every compressed file seen during release, whether it was
    /// just copied or already present with a matching hash.
    /// </summary>
    private List<FileHeadDecompressItem> listDecompress;
	private UpdateManager_Decompress decompresser;

    internal static UpdateManager_MasterRelease Start(Action completeCallBack)
    {
        UpdateManager_MasterRelease owner = new UpdateManager_MasterRelease();
        owner.reseaseMasterAssets(completeCallBack);

        return owner;
    }

    private void reseaseMasterAssets(Action completeCallBack)
    {
        // A null softInfo is treated as a damaged install, and the user is asked to reinstall.
        if(GameManager.softInfo != null)
        {
            string assetFileStructure = FileUtil.AssetPath + "/filestructure.bin";
			// The saved index is the marker of a finished release, so later runs go straight to
			// the callback.
			if (File.Exists(assetFileStructure) == false)
			{
				if (AppManager.IsWinMultiRunExemptedCheck == false)
				{
					if (AppManager.GetCurProcessCount() > 1)
					{
						GameSeerUIManager.ShowMulityOpenMsgBox(GameManager.Quit);
						return;
					}
				}

				releaseMasterCompleteCallBack = completeCallBack;

				// The channel flag is read before the indexes; onPartial continues the chain even
				// when the file cannot be loaded.
				FileUtil.LoadTextFromStreamAssets("partialconfig.bin", onPartial);
			}
			else
			{
				if (completeCallBack != null)
					completeCallBack();
			}
        }
        else
        {
            GameSeerUIManager.ShowMessageBox("本地文件损坏，请重新安装游戏！", GameManager.Quit, null, "确定", "取消");
        }
    }

    private void onPartial(bool bl, string text)
    {
        if (bl)
        {
            SDKManager.SubChannelFlag = text;

            Debug.Log("渠道ID:" + text);

            string saveUrl = FileUtil.DataPath + "/" + "partialconfig.bin";
            // A copy of the flag is kept in DataPath with the same file name.
            File.WriteAllText(saveUrl, text);
        }

        listMasterFileHeads = new List<FileHead>();
        loadResourceFileStructure();
    }

    private void loadResourceFileStructure()
    {
		byte[] bytes = FileUtil.LoadBytesFromResources("filestructure.bin");
        if(bytes == null)
        {
            GameSeerUIManager.ShowMessageBox("本地文件已损坏，请重新安装游戏！", GameManager.Quit, null, "确定", "取消", "温馨提示");
            return;
        }

        FileStructure fileStruRead = new FileStructure(EFileStructure.InResourcesPath);
        fileStruRead.ReadData(bytes);
        if(fileStruRead.dicOriginalFiles.Count > 0)
        {
            foreach (FileHead item in fileStruRead.dicOriginalFiles)
            {
                // Each head is tagged with its source so nextReleaseAsset knows whether to copy
                // from StreamingAssets or load from Resources.
                item.StructureType = EFileStructure.InResourcesPath;
                listMasterFileHeads.Add(item);
            }
        }

        fileStruRead.Destroy(false);
        fileStruRead = null;

        // 从StreamingAsset下载
		FileUtil.LoadBytesFromStreamAssets("filestructure.bin", onStreamingFileSturecture);
    }

    private void onStreamingFileSturecture(bool bl, byte[] bytes)
    {
        if (bl)
        {
            Log.Debug("On get master file structure from streaming~!", false);

            FileStructure fileStruRead = new FileStructure(EFileStructure.InStreamingPath);
            fileStruRead.ReadData(bytes);
            if (fileStruRead.dicOriginalFiles.Count > 0)
            {
                foreach (FileHead item in fileStruRead.dicOriginalFiles)
                {
                    item.StructureType = EFileStructure.InStreamingPath;
                    listMasterFileHeads.Add(item);
                }
            }

            fileStruRead.Destroy(false);
            fileStruRead = null;

            // 解压
            if(GameManager.softInfo.masterType == EMasterPackageType.NormalDecompress && listMasterFileHeads.Count > 0)
            {
                // Starts at -1 because nextReleaseAsset increments before reading.
                curReleaseIndex = -1;
                releaseCount = listMasterFileHeads.Count;
                updatePanel = GameSeerUIManager.OpenUpdateLoadingPanel();
                updatePanel.ShowProgress();
                updatePanel.SetTip("首次运行，正在安装文件，此操作不消耗流量！");
                updatePanel.SetProgress(0);

                listDecompress = new List<FileHeadDecompressItem>();

                nextReleaseAsset();
            }
            else
            {
                finishMasterRelease();
            }
        }
        else
        {
            GameSeerUIManager.ShowMessageBox("本地文件已损坏，请重新安装游戏！", GameManager.Quit, null, "确定", "取消");
        }
    }

    private void nextReleaseAsset()
    {
        if (listMasterFileHeads == null)
            return;

        curReleaseIndex++;
        if(curReleaseIndex < releaseCount)
        {
            // 初次安装
            FileHead fileHead = listMasterFileHeads[curReleaseIndex];
			string savePath = FileUtil.AssetPath + "/" + fileHead.relativeFilePath;
			// A compressed file already on disk whose .meta hash matches the head is not copied
			// again, but it is still queued for decompression; a mismatch deletes the file and its
			// .meta so it is released fresh.
			if(File.Exists(savePath) && fileHead.isCompressFile)
            {
                MetaFile clientFileMeta = new MetaFile(savePath + ".meta", 0);
                if (clientFileMeta.fileMd5 == fileHead.md5Code)
                {
                    // Progress is the share of files started, for example index 3 of 10 gives 0.3.
                    updatePanel.SetProgress((float)curReleaseIndex / (float)releaseCount);
                    checkDecompress(fileHead, savePath);
                    nextReleaseAsset();
                    return;
                }
				else
				{
					FileUtil.DeleteFile(savePath);
					FileUtil.DeleteFile(savePath + ".meta");
				}
            }

            if (fileHead.StructureType == EFileStructure.InStreamingPath)
            {
                string loadPath = FileUtil.GetStreamingFilePath(fileHead.relativeFilePath);
                if(File.Exists(loadPath))
                {
                    string releaseFolder = Path.GetDirectoryName(savePath);
                    if(Directory.Exists(releaseFolder) == false)
                    {
                        Directory.CreateDirectory(releaseFolder);
                    }
                    File.Copy(loadPath, savePath, true);

                    updatePanel.SetProgress((float)curReleaseIndex / (float)releaseCount);
					checkDecompress(fileHead, savePath);
                    // After a copy from StreamingAssets, the next file starts one frame later,
                    // which lets the panel redraw; the skip and Resources paths recurse straight
                    // away.
                    pcNextReleaseAsset();
                }
                else
                {
                    GameSeerUIManager.ShowMessageBox(fileHead.relativeFilePath + "无法解压，请重启后再试！", GameManager.Quit, null, "确定", "取消");
                }
            }
            else
            {
                // Loads from Resources using the relative path without its extension, for example
                // a.bin becomes a.
                byte[] bytes = FileUtil.LoadBytesFromResources(Path.ChangeExtension(fileHead.relativeFilePath, null));
                onMasterFileLoaded(bytes != null, bytes);
            }
        }
        else
        {
            // Once every head is handled, decompression runs only if something was queued;
            // otherwise the index is built right away.
            if (listDecompress.Count > 0)
            {
				decompresser = UpdateManager_Decompress.Start(listDecompress, onMasterDecompressComplete);
            }
            else
            {
				finishMasterRelease();
			}
		}
    }

    private async void pcNextReleaseAsset()
    {
        await AsyncDelay.WaitFrames(1);
		nextReleaseAsset();
    }

    private void onMasterFileLoaded(bool bl, byte[] bytes)
    {
        // Relies on curReleaseIndex still pointing at the head whose bytes were just loaded.
        FileHead fileHead = listMasterFileHeads[curReleaseIndex];
        if (bl)
        {
            updatePanel.SetProgress((float)curReleaseIndex / (float)releaseCount);

            string savePath = FileUtil.AssetPath + "/" + fileHead.relativeFilePath;
            string saveFolder = FileUtil.GetParentDirectory(savePath);
            if (Directory.Exists(saveFolder) == false)
                Directory.CreateDirectory(saveFolder);
            File.WriteAllBytes(savePath, bytes);

            checkDecompress(fileHead, savePath);
            nextReleaseAsset();
        }
        else
        {
            GameSeerUIManager.ShowMessageBox(fileHead.relativeFilePath + "无法解压，请重启后再试！", GameManager.Quit, null, "确定", "取消");
        }
    }

    private void checkDecompress(FileHead fileHead, string savePath)
    {
        if (fileHead.isCompressFile)
        {
            MetaFile clientFileMeta = new MetaFile(savePath + ".meta", 0);
            // The .meta is rewritten to the head's hash with state CachedComplete when the hash
            // differs or the state is below Decompressed, marking the file as cached and awaiting
            // decompression.
            if (clientFileMeta.fileMd5 != fileHead.md5Code || clientFileMeta.fileState < EFileState.Decompressed)
            {
				clientFileMeta.fileMd5 = fileHead.md5Code;
                clientFileMeta.fileState = EFileState.CachedComplete;
                clientFileMeta.SaveData();
            }

			listDecompress.Add(new FileHeadDecompressItem(fileHead, clientFileMeta));
        }
    }

    private async void onMasterDecompressComplete()
    {
		decompresser?.Destroy();
        decompresser = null;
        updatePanel.SetProgress(1);
		// Waits three frames after the full progress bar before the files are deleted.
		await AsyncDelay.WaitFrames(3);

        FileHeadDecompressItem item;
        for (int i = 0, icnt = listDecompress.Count; i < icnt; ++i)
        {
            item = listDecompress[i];

			// Removing the .meta extension gives the compressed file's own path, so both the
			// archive and its metadata are deleted once decompressed.
			FileUtil.DeleteFile(Path.ChangeExtension(item.srcMetaFile.metaPath, null));
			FileUtil.DeleteFile(item.srcMetaFile.metaPath);

			item.Dispose();
        }
        listDecompress = null;

        finishMasterRelease();
    }

    // 合并所有载入的文件
    private void finishMasterRelease()
    {
        // Only for NormalDecompress are entries pointed at AssetPath; for other package types,
        // heads keep their Resources or StreamingAssets tag.
        bool isFileStructure = GameManager.softInfo.masterType == EMasterPackageType.NormalDecompress;

        FileStructure fileStruNA = new FileStructure(EFileStructure.None);

        for (int i = 0, icnt = listMasterFileHeads.Count; i < icnt; ++i)
        {
            FileHead fileHead = listMasterFileHeads[i];
            // Flattens heads into the index: a SaveByFile head is added itself, SaveByBundle adds
            // only its first sub-asset, and SaveByMultiBunlde adds every sub-asset.
            if (fileHead.fileSaveType == EFileSaveType.SaveByFile)
            {
				if (isFileStructure)
                    fileHead.StructureType = EFileStructure.InAssetPath;

                fileHead.loadType = 0;

                fileStruNA.AddFile(fileHead);
            }
            else if (fileHead.fileSaveType == EFileSaveType.SaveByBundle)
            {
                FileHead subFileHead = fileHead.subAssets[0];

				if (isFileStructure)
					subFileHead.StructureType = EFileStructure.InAssetPath;
				subFileHead.loadType = 0;

				fileStruNA.AddFile(subFileHead);
            }
            else if (fileHead.fileSaveType == EFileSaveType.SaveByMultiBunlde)
            {
                for(int j = 0, jcnt = fileHead.subAssets.Count; j < jcnt; ++ j)
                {
                    FileHead subFileHead = fileHead.subAssets[j];

					if (isFileStructure)
						subFileHead.StructureType = EFileStructure.InAssetPath;
					subFileHead.loadType = 0;

					fileStruNA.AddFile(subFileHead);
				}
            }
        }

        // Writing this file marks the release as done for later runs of reseaseMasterAssets.
        fileStruNA.SaveData(FileUtil.AssetPath + "/filestructure.bin", false, false);
        fileStruNA.Destroy(true);

		if (listMasterFileHeads.Count > 0)
		{
			for (int i = 0, icnt = listMasterFileHeads.Count; i < icnt; ++i)
			{
				listMasterFileHeads[i].Destroy();
			}
		}
        listMasterFileHeads = null;

        // The callback is cleared before it is invoked, so it runs at most once even if the
        // callback calls back into this object.
        Action moveOnCallback = releaseMasterCompleteCallBack;
        releaseMasterCompleteCallBack = null;
		moveOnCallback?.Invoke();
	}

    // 合并索引文件
    private void mergerFileStructure()
	{
		FileStructure fileStru = new FileStructure(EFileStructure.None);
    }

    /// <summary>
    /// Stops any decompression that is still running and drops all references; heads are destroyed
    /// only if finishMasterRelease has not already done so.
    /// </summary>
    internal void Destroy()
    {
		decompresser?.Destroy();
        decompresser = null;

		if (listMasterFileHeads != null && listMasterFileHeads.Count > 0)
		{
			for (int i = 0, icnt = listMasterFileHeads.Count; i < icnt; ++i)
			{
				listMasterFileHeads[i].Destroy();
			}
		}
		listMasterFileHeads = null;

		releaseMasterCompleteCallBack = null;
        updatePanel = null;
        listDecompress = null;
    }
}
