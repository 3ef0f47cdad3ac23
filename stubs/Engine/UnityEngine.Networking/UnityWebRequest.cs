// Stand-in for the Unity engine: UnityWebRequest and its handlers. Requests really run: http(s) through HttpClient,
// local paths and file:// URLs from disk, on a worker thread; completion is reported on the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal readonly MemoryStream buffer = new MemoryStream();
        public bool isDone { get; internal set; }
        public virtual byte[] data { get { lock (buffer) return buffer.ToArray(); } }
        /// <summary>
        /// Unity decodes this text with the charset named in the Content-Type header; this stub
        /// always uses UTF-8.
        /// </summary>
        public virtual string text => Encoding.UTF8.GetString(data);
        public string error { get; internal set; }
        internal virtual void Receive(byte[] chunk, int count) { lock (buffer) buffer.Write(chunk, 0, count); }
        internal virtual void Finish() => isDone = true;
        public virtual void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }
    // Writes the body to a file as it arrives.
    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { this.data = data; } }

    public abstract class CertificateHandler : IDisposable
    {
        protected internal virtual bool ValidateCertificate(byte[] certificateData) => false;
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbDELETE = "DELETE";

        static readonly List<UnityWebRequest> running = new List<UnityWebRequest>();
        /// <summary>
        /// Unity fills request headers through SetRequestHeader; this stub has no such method, so
        /// the map stays empty.
        /// </summary>
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        Dictionary<string, string> responseHeaders = new Dictionary<string, string>();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        UnityWebRequestAsyncOperation operation;
        volatile bool finished;
        long received, expected = -1;

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public CertificateHandler certificateHandler { get; set; }
        public int timeout { get; set; }
        public int redirectLimit { get; set; } = 32;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool disposeCertificateHandlerOnDispose { get; set; } = true;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public ulong downloadedBytes => (ulong)Interlocked.Read(ref received);

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        { this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }
        public UnityWebRequest(Uri uri) : this(uri.ToString()) { }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Get(Uri uri) => Get(uri.ToString());
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent");
            operation = new UnityWebRequestAsyncOperation { webRequest = this };
            lock (running) running.Add(this);
            EnsurePolling();
            Task.Run(RunAsync);
            return operation;
        }
        public void Dispose()
        {
            cancel.Cancel();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
            if (disposeCertificateHandlerOnDispose) certificateHandler?.Dispose();
        }

        async Task RunAsync()
        {
            var buf = new byte[65536];
            try
            {
                if (timeout > 0) cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
                bool isFile = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !url.Contains("://");
                if (isFile)
                {
                    var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                    if (!File.Exists(path)) { Fail(Result.ConnectionError, "Cannot connect to destination host"); return; }
                    using var fs = File.OpenRead(path);
                    expected = fs.Length;
                    int n;
                    while ((n = await fs.ReadAsync(buf, 0, buf.Length, cancel.Token)) > 0) { downloadHandler?.Receive(buf, n); Interlocked.Add(ref received, n); }
                    responseCode = 200;
                    Succeed();
                    return;
                }
                // Only whether redirects are allowed comes from redirectLimit; HttpClientHandler's
                // own cap replaces the count Unity enforces.
                using var handler = new HttpClientHandler { AllowAutoRedirect = redirectLimit > 0 };
                if (certificateHandler != null)
                    handler.ServerCertificateCustomValidationCallback = (msg, cert, chain, errors) => errors == System.Net.Security.SslPolicyErrors.None || certificateHandler.ValidateCertificate(cert?.GetRawCertData());
                using var client = new HttpClient(handler) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
                using var req = new HttpRequestMessage(new HttpMethod(method), url);
                if (uploadHandler?.data != null)
                {
                    req.Content = new ByteArrayContent(uploadHandler.data);
                    if (uploadHandler.contentType != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }
                foreach (var kv in requestHeaders)
                    if (!req.Headers.TryAddWithoutValidation(kv.Key, kv.Value)) req.Content?.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                using var resp = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cancel.Token);
                responseCode = (long)resp.StatusCode;
                var headers = new Dictionary<string, string>();
                foreach (var h in resp.Headers) headers[h.Key] = string.Join(", ", h.Value);
                foreach (var h in resp.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
                // Unity exposes response headers through GetResponseHeader and GetResponseHeaders;
                // this stub has no such getters.
                responseHeaders = headers;
                expected = resp.Content.Headers.ContentLength ?? -1;
                using (var s = await resp.Content.ReadAsStreamAsync(cancel.Token))
                {
                    int n;
                    while ((n = await s.ReadAsync(buf, 0, buf.Length, cancel.Token)) > 0) { downloadHandler?.Receive(buf, n); Interlocked.Add(ref received, n); }
                }
                if (responseCode >= 400) Fail(Result.ProtocolError, "HTTP/1.1 " + responseCode + " " + resp.ReasonPhrase);
                else Succeed();
            }
            catch (OperationCanceledException) { Fail(Result.ConnectionError, timeout > 0 ? "Request timeout" : "Request aborted"); }
            catch (HttpRequestException ex) { Fail(Result.ConnectionError, ex.Message); }
            catch (Exception ex) { Fail(Result.DataProcessingError, ex.Message); }
        }
        void Succeed() { result = Result.Success; Done(); }
        void Fail(Result r, string message) { result = r; error = message; if (downloadHandler != null) downloadHandler.error = message; Done(); }
        void Done()
        {
            try { downloadHandler?.Finish(); } catch (Exception) { }
            finished = true;
        }

        // completion callbacks run on the frame loop, as the engine runs them on the main thread
        static bool polling;
        static void EnsurePolling()
        {
            if (polling) return;
            polling = true;
            EngineHost.PollAsync += Poll;
        }
        static void Poll()
        {
            UnityWebRequest[] list;
            lock (running) list = running.ToArray();
            foreach (var r in list)
            {
                if (!r.finished) continue;
                lock (running) running.Remove(r);
                r.operation.Finish();
            }
        }
    }
}
