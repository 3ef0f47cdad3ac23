using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Paths and file, resource and web helpers of the AOT side.
/// </summary>
public static class FileUtil
{
    private static readonly HttpClient client = new HttpClient(new HttpClientHandler
    {
        ServerCertificateCustomValidationCallback = (message, cert, chain, errors) => forbidenSSLCertificate || errors == System.Net.Security.SslPolicyErrors.None
    });

    /// <summary> Skips the check of server certificates and lets updates start without a detected network. </summary>
    public static bool forbidenSSLCertificate;

    /// <summary> The writable data folder. </summary>
    public static string DataPath => Application.persistentDataPath;

    /// <summary> The folder of released and downloaded assets. </summary>
    public static string AssetPath => DataPath + "/asset";

    public static string TempPath => Application.temporaryCachePath;

    /// <summary> The file from the asset folder (a hot update) if there, else from the package's resources. </summary>
    public static byte[] LoadBytesFromHotfixOrResources(string path)
    {
        var assetFile = AssetPath + "/" + path;
        var bytes = File.Exists(assetFile) ? File.ReadAllBytes(assetFile) : LoadBytesFromResources(path);
        if (bytes != null)
            Log.Debug(string.Format("Loaded {0} ({1} bytes)", path, bytes.Length));
        return bytes;
    }

    /// <summary> A binary resource of the package (a TextAsset), by its path with or without extension. </summary>
    public static byte[] LoadBytesFromResources(string path)
    {
        var asset = Resources.Load<TextAsset>(path);
        if (asset == null && Path.HasExtension(path))
            asset = Resources.Load<TextAsset>(Path.ChangeExtension(path, null));
        return asset == null ? null : asset.bytes;
    }

    public static string GetStreamingFilePath(string relativePath)
    {
        return Application.streamingAssetsPath + "/" + relativePath;
    }

    public static void LoadBytesFromStreamAssets(string relativePath, Action<bool, byte[]> callBack)
    {
        var path = GetStreamingFilePath(relativePath);
        bool exists = File.Exists(path);
        callBack?.Invoke(exists, exists ? File.ReadAllBytes(path) : null);
    }

    public static void LoadTextFromStreamAssets(string relativePath, Action<bool, string> callBack)
    {
        LoadBytesFromStreamAssets(relativePath, (bl, bytes) => callBack?.Invoke(bl, bl ? Encoding.UTF8.GetString(bytes) : null));
    }

    /// <summary>
    /// GET (or POST when postData is given) on a worker thread; the callback runs on the main thread's next frame.
    /// </summary>
    public static void WebRequestBytes(string url, byte[] postData, Dictionary<string, string> headers, Action<bool, byte[]> callBack, Action<float> progress = null)
    {
        System.Threading.Tasks.Task.Run(() =>
        {
            bool ok = false;
            byte[] bytes = null;
            try
            {
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                    request.Content = new ByteArrayContent(postData);
                if (headers != null)
                {
                    foreach (var kv in headers)
                        request.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                }
                using (var response = client.Send(request))
                {
                    ok = response.IsSuccessStatusCode;
                    if (ok)
                        bytes = response.Content.ReadAsByteArrayAsync().Result;
                }
            }
            catch (Exception e)
            {
                Log.Error("WebRequest failed: " + url + " " + e.Message);
            }
            SynchToMainThread.Instance.Post(() =>
            {
                progress?.Invoke(1f);
                callBack?.Invoke(ok, bytes);
            });
        });
    }

    /// <summary> The url with a time query, so that no cache between here and the CDN answers with an old file. </summary>
    public static string GetUrl(string url, LoadPathType pathType = LoadPathType.Normal)
    {
        return url + (url.Contains("?") ? "&" : "?") + "t=" + DateTime.UtcNow.Ticks;
    }

    public static string GetUrl(string url, int pathType)
    {
        return GetUrl(url, (LoadPathType)pathType);
    }

    public static string GetParentDirectory(string path)
    {
        return Path.GetDirectoryName(path);
    }

    public static void DeleteFile(string path)
    {
        if (File.Exists(path))
            File.Delete(path);
    }

    /// <summary> Writes the file, creating its folder; null bytes make an empty file. </summary>
    public static void SaveFile(string path, byte[] bytes)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, bytes ?? Array.Empty<byte>());
    }

    public static string GetStrMd5(string text, bool upper)
    {
        var hex = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        return upper ? hex : hex.ToLowerInvariant();
    }

    /// <summary> Lower-case hex md5 of a file's bytes. </summary>
    public static string GetFileMd5(string path)
    {
        using (var stream = File.OpenRead(path))
            return Convert.ToHexString(MD5.HashData(stream)).ToLowerInvariant();
    }

    /// <summary> The files under root: relative path ('/' separated) to full path. </summary>
    public static Dictionary<string, string> GetRelativeFiles(string root, string pattern, SearchOption option)
    {
        var files = new Dictionary<string, string>();
        if (!Directory.Exists(root))
            return files;
        foreach (var file in Directory.GetFiles(root, pattern, option))
            files[Path.GetRelativePath(root, file).Replace('\\', '/')] = file;
        return files;
    }
}
