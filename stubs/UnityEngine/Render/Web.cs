// Engine stand-in: WWW, AssetBundle, and UnityEngine.Networking's UnityWebRequest over HttpClient (file:// is read from disk).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        volatile bool done;
        byte[] data;
        Texture2D tex;
        public string url { get; private set; }
        public string error { get; private set; }

        public WWW(string url) : this(url, null) { }
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            Networking.UnityWebRequest.Fetch(url, postData == null ? "GET" : "POST", postData, null, (code, body, err) => { data = body; error = err; done = true; });
        }
        public override bool keepWaiting { get { return !done; } }
        public bool isDone { get { return done; } }
        /// <summary>
        /// progress here jumps from 0 to 1 when the request ends; Unity's WWW reports fractional
        /// download progress.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public int bytesDownloaded { get { return bytes.Length; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture
        {
            get
            {
                if (tex == null) { tex = new Texture2D(2, 2); tex.LoadImage(bytes); }
                return tex;
            }
        }
        public AssetBundle assetBundle { get { return AssetBundle.LoadFromMemory(bytes); } }
        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        // The stand-in knows no bundle format: loading from data gives null, as the engine does for data that is no bundle.
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
            return null;
        }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            var r = new AssetBundleCreateRequest { assetBundle = LoadFromMemory(binary) };
            r.Complete();
            return r;
        }
        public static AssetBundle LoadFromFile(string path) { return File.Exists(path) ? LoadFromMemory(File.ReadAllBytes(path)) : null; }
        public Object LoadAsset(string name) { return null; }
        public Object LoadAsset(string name, Type type) { return null; }
        public T LoadAsset<T>(string name) where T : Object { return null; }
        public string[] GetAllAssetNames() { return new string[0]; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes;
        public bool isDone { get; internal set; }
        public byte[] data { get { return bytes; } }
        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler : IDisposable
    {
        internal byte[] bytes;
        public string contentType;
        public byte[] data { get { return bytes; } }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { bytes = data; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbDELETE = "DELETE";
        static readonly HttpClient client = new HttpClient();

        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        volatile bool done;
        public string url, method = kHttpVerbGET;
        /// <summary>
        /// timeout is never read in this stub; Unity aborts the request after that many seconds.
        /// </summary>
        public int timeout;
        public DownloadHandler downloadHandler;
        public UploadHandler uploadHandler;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; }

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }
        public static UnityWebRequest Post(string uri, string postData)
        {
            var up = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }
        public static UnityWebRequest Put(string uri, byte[] bodyData) { return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData)); }
        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? "")); }

        public void SetRequestHeader(string name, string value) { headers[name] = value; }
        public string GetRequestHeader(string name) { return headers.TryGetValue(name, out var v) ? v : null; }
        public bool isDone { get { return done; } }
        /// <summary>
        /// Both progress values jump from 0 to 1 here; Unity reports fractional progress while the
        /// transfer runs.
        /// </summary>
        public float downloadProgress { get { return done ? 1f : 0f; } }
        public float uploadProgress { get { return done ? 1f : 0f; } }
        public bool isNetworkError { get { return result == Result.ConnectionError; } }
        public bool isHttpError { get { return result == Result.ProtocolError; } }

        // The call runs on the thread pool; the operation is done (and a coroutine waiting on it goes on) when it ends.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            result = Result.InProgress;
            string type = uploadHandler?.contentType;
            if (headers.TryGetValue("Content-Type", out var ct)) type = ct;
            Fetch(url, method, uploadHandler?.bytes, (type, headers), (code, body, err) =>
            {
                responseCode = code;
                error = err;
                result = err == null ? Result.Success : code >= 400 ? Result.ProtocolError : Result.ConnectionError;
                if (downloadHandler != null) { downloadHandler.bytes = body; downloadHandler.isDone = true; }
                done = true;
                op.Complete();
            });
            return op;
        }
        /// <summary>
        /// Abort does nothing here, so the request runs to its end and still calls back; Unity's
        /// Abort stops the request as soon as possible.
        /// </summary>
        public void Abort() { }
        public void Dispose() { }

        // Reads file:// from disk at once; sends anything else over HttpClient and reports when it ends.
        internal static void Fetch(string url, string method, byte[] body, (string type, Dictionary<string, string> headers)? extra, Action<long, byte[], string> done)
        {
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring(7));
                if (File.Exists(path)) done(200, File.ReadAllBytes(path), null);
                else done(0, null, "Cannot connect to destination host");
                return;
            }
            Task.Run(async () =>
            {
                try
                {
                    var req = new HttpRequestMessage(new HttpMethod(method ?? "GET"), url);
                    if (body != null)
                    {
                        req.Content = new ByteArrayContent(body);
                        if (extra?.type != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", extra.Value.type);
                    }
                    if (extra != null)
                        foreach (var h in extra.Value.headers)
                            if (h.Key != "Content-Type") req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (var resp = await client.SendAsync(req))
                    {
                        byte[] data = await resp.Content.ReadAsByteArrayAsync();
                        int code = (int)resp.StatusCode;
                        done(code, data, code >= 400 ? "HTTP/1.1 " + code + " " + resp.ReasonPhrase : null);
                    }
                }
                catch (Exception e) { done(0, null, e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host"); }
            });
        }
    }
}
