/*
 * Decompresses a list of items while showing progress on the shared update panel. It first refuses
 * to run when another process is counted and no exemption applies. Otherwise it opens the panel,
 * waits three frames, and runs a FileHeadDecompressTask with up to six threads, forwarding
 * progress to the panel. On completion it disposes the task, fills the bar, waits three more
 * frames and invokes the callback once. Destroy drops every reference and disposes any running
 * task, which aborts its threads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Compressors.Deflate;

/*
 * 这个是用于实际生产环境中解压资源专用的
 * 流程如下：
 * 1、首先会判断是否具有多开，如果安卓包内含有多开则只允许单开进程，PC又用的是Mutex方式的单应用程序窗口运行
 * 2、其次是Master包更新，母包释放就是把StreamingAsset目录下的文件拷贝到asset目录下，这里需要注意的是IOS与安卓要区分，后面单独说（这里还有专门的2G处理）
 */
internal class UpdateManager_Decompress
{
    /// <summary>
    /// 更新Loading面板
    /// </summary>
    private UpdateLoadingPanel updatePanel;

    /// <summary>
    /// 需要解压的列表
    /// </summary>
    private List<FileHeadDecompressItem> listDecompress;

    /// <summary>
    /// 解压任务
    /// </summary>
    private FileHeadDecompressTask decompressTask;

    /// <summary>
    /// 解压回调
    /// </summary>
    private Action decompressCallBack;

    internal static UpdateManager_Decompress Start(List<FileHeadDecompressItem> listAssets, Action callBack) {
        var updater = new UpdateManager_Decompress();
        updater.decompress(listAssets,callBack);

        return updater;
    }

    private async void decompress(List<FileHeadDecompressItem> listAssets, Action callBack) {
        //安卓自带了单开检测判断
        if (!AppManager.IsWinMultiRunExemptedCheck && AppManager.GetCurProcessCount() > 1) {
            GameSeerUIManager.ShowMulityOpenMsgBox(GameManager.Quit);
            return;
        }

        listDecompress = listAssets;
        decompressCallBack = callBack;

        // This is the same panel instance UpdateManager opens, so the tip and progress replace
        // whatever it was showing.
        updatePanel = GameSeerUIManager.OpenUpdateLoadingPanel();
        updatePanel.ShowProgress();
        updatePanel.SetProgress(0);
        updatePanel.SetTip("正在解压资源，请稍等...");

        //这里做个延迟可以有效的避免在依赖库加载没完成的时候开始下载
        await AsyncDelay.WaitFrames(3);

        //开启解压，使用6个线程
        decompressTask = new FileHeadDecompressTask(listDecompress,6);
        // The task caps its thread count at the item count, and an empty list completes at once.
        decompressTask.Start(decompressProgress, decompressComplete);
    }

    private void decompressProgress(float progress) {
        updatePanel.SetProgress(progress);
    }

    private async void decompressComplete() {
        //清理资源
        decompressTask.Dispose();
        decompressTask = null;
        // Forces the bar to 100.00%, because the reported fraction may stay below 1. For example,
        // when all item sizes are zero, the task keeps reporting 0.
        updatePanel.SetProgress(1);

        await AsyncDelay.WaitFrames(3);
        // The callback is copied and cleared so it runs once, three frames after the bar is
        // filled.
        var tempCallBack = decompressCallBack;
        decompressCallBack = null;
        if (tempCallBack != null) {
            tempCallBack();
        }
    }

    internal void Destroy() {
        updatePanel = null;
        // Disposing a running task aborts its worker threads.
        decompressTask?.Dispose();
        decompressTask = null;
        listDecompress = null;
        decompressCallBack = null;
    }
}
