/*
 * Sends a GET request for the full path of assetPath and copies the bytes into a file of the same
 * name under G:/ while the download runs. Once per frame, the bytes received since the last frame
 * are copied out of downloadHandler.data and appended to the file. After the request finishes, the
 * remainder is written, the file is closed and the result is logged. The request is disposed on
 * both the failure path and the normal path.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using UnityEngine.Networking;

public class TestWebRequet : MonoBehaviour
{
    [ButtonMethod("LoadAsset", "加载资源", EButtonMethodStyle.Input)]
    public string assetPath = string.Empty;
    private void LoadAsset()
    {
        StartCoroutine(requestLoad());
    }

    private IEnumerator requestLoad()
    {
        // GetFullPath resolves a relative assetPath against the current directory.
        UnityEngine.Networking.UnityWebRequest request = UnityEngine.Networking.UnityWebRequest.Get(Path.GetFullPath(assetPath));
        var asyncReq = request.SendWebRequest();
        var wait = new WaitForEndOfFrame();



        //开始
        string savePath = "G:/" + Path.GetFileName(assetPath);
        // An existing file is deleted because FileMode.CreateNew throws if the file is already
        // there.
        if (File.Exists(savePath))
        {
            File.Delete(savePath);
        }
        FileStream stream = null;
        try
        {
            stream = new FileStream(savePath, FileMode.CreateNew);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        // If the file could not be opened, the request is disposed and the coroutine ends without
        // writing.
        if (stream == null)
        {
            request.Dispose();
            yield break;
        }
        var writer = new BinaryWriter(stream);


        // Number of bytes already written to the file, which is also the start offset of the next
        // copy.
        int copyIndex = 0;



        while (!asyncReq.isDone)
        {
            var curSize = (int)request.downloadedBytes;
            Debug.Log(string.Format("已加载：{0};;数据长度：{1}", curSize, request.downloadHandler.data.Length));

            // For example, with 4096 bytes downloaded and copyIndex at 1024, bytes 1024 to 4095
            // are written and copyIndex becomes 4096.
            var readCount = curSize - copyIndex;
            if (readCount > 0)
            {
                Debug.Log(string.Format("111写了：{0}个数据~！", readCount));
                var readBytes = new byte[readCount];
                Array.Copy(request.downloadHandler.data, copyIndex, readBytes, 0, readCount);
                copyIndex = curSize;
                writer.Write(readBytes);
            }
            // WaitForEndOfFrame resumes the loop once per frame.
            yield return wait;
        }

        // Catches bytes that arrived after the last poll but before isDone became true.
        var lastReadCount = (int)request.downloadedBytes - copyIndex;
        if (lastReadCount > 0)
        {
            Debug.Log(string.Format("222写了：{0}个数据~！", lastReadCount));
            var readBytes = new byte[lastReadCount];
            Array.Copy(request.downloadHandler.data, copyIndex, readBytes, 0, lastReadCount);
            writer.Write(readBytes);
        }

        //结束
        writer.Flush();
        // Closing the writer also closes the underlying FileStream.
        writer.Close();
        // The result is checked only after writing, so a failed request still leaves whatever
        // partial data arrived.
        if (request.result == UnityWebRequest.Result.Success)
        {
            Debug.Log(string.Format("加载成功~！已加载：{0};;数据长度：{1}", request.downloadedBytes, request.downloadHandler.data.Length));
        }
        else
        {
            Debug.Log("加载失败");
        }

        request.Dispose();
    }
}
