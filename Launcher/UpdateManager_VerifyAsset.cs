/*
 * Checks files against expected MD5 codes on a ThreadTask while the update panel shows progress.
 * When the task ends, it hands the FileHead of each mismatched file to the completion callback.
 */
using System.Collections.Generic;

class UpdateManager_VerifyAsset
{
    List<IThreadTaskItem> listMd5fileinfos;

	ThreadTask md5CalculateTask;

	System.Action<List<FileHead>> verifyCompleteCallBack;

	Dictionary<string, FileHead> dicCheckFiles;

	UpdateLoadingPanel updatePanel;
	internal static UpdateManager_VerifyAsset Start(Dictionary<string, FileHead> dicCheckFiles, string srcFolder, System.Action<List<FileHead>> completeCallBack)
	{
		UpdateManager_VerifyAsset verifyAsset = new UpdateManager_VerifyAsset();
		verifyAsset.verifyAssets(dicCheckFiles, srcFolder, completeCallBack);
		return verifyAsset;
	}
	/// <summary>
	/// When another process is running and the check is not exempted, this returns before the
	/// callback is stored, so the callback is never called.
	/// </summary>
	async void verifyAssets(Dictionary<string, FileHead> dicCheckFiles, string srcFolder, System.Action<List<FileHead>> completeCallBack)
	{
        if (!AppManager.IsWinMultiRunExemptedCheck && AppManager.GetCurProcessCount() > 1)
        {
            GameSeerUIManager.ShowMulityOpenMsgBox(GameManager.Quit);
			return;
        }
		this.verifyCompleteCallBack = completeCallBack;

		updatePanel = GameSeerUIManager.OpenUpdateLoadingPanel();
		updatePanel.SetTip("正在校验资源完整性...");

		// The tip is set before this three-frame wait, and the file list is built only after it.
		await AsyncDelay.WaitFrames(3);

		this.dicCheckFiles = dicCheckFiles;
		listMd5fileinfos = new List<IThreadTaskItem>(dicCheckFiles.Count);

		foreach (var kv in dicCheckFiles)
		{
			// Zero-size files are never hashed, so they can never be reported as different.
			if (kv.Value.fileSize != 0)
			{
				var itemInfo = new CalculateMd5FileInfo(System.IO.Path.Combine(srcFolder, kv.Key), kv.Key, kv.Value.md5Code);
				listMd5fileinfos.Add(itemInfo);
			}
		}

		md5CalculateTask = new ThreadTask(listMd5fileinfos, calculateM5dProgress, calculateMd5Complete);
		md5CalculateTask.Start();
	}

	void calculateM5dProgress(float progress)
    {
		updatePanel.SetProgress(progress);
	}

	async void calculateMd5Complete()
	{
		md5CalculateTask.Destroy();
		md5CalculateTask = null;

		updatePanel.SetProgress(1);
		await AsyncDelay.WaitFrames(3);

		List<FileHead> listDifferent = new List<FileHead>();
		for (int i = 0, count = listMd5fileinfos.Count; i < count; i++)
		{
            CalculateMd5FileInfo info = listMd5fileinfos[i] as CalculateMd5FileInfo;
			// Only entries whose two MD5 values differ, and whose path is still found in
			// dicCheckFiles, are reported.
			if (info.correctMd5 != info.md5Code)
			{
				if(dicCheckFiles.TryGetValue(info.releativeFilePath,out var fileHead))
				listDifferent.Add(fileHead);
			}
		}
		listMd5fileinfos =null;
		dicCheckFiles = null;

		// Cleared before invoking, so the callback fires once and not at all after Destroy.
		var completeCallBack = verifyCompleteCallBack;
		verifyCompleteCallBack = null;
		completeCallBack?.Invoke(listDifferent);
	}

	internal void Destroy()
	{
		md5CalculateTask?.Destroy();
		md5CalculateTask = null;

		listMd5fileinfos = null;
		verifyCompleteCallBack = null;
		dicCheckFiles = null;
		updatePanel = null;
	}
}
