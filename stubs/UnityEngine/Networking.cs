// Stand-in for the Unity engine (UnityEngine): WWW and UnityWebRequest doing real HTTP in the background.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    // A GET started at construction; a coroutine yielding it waits until isDone.
    public class WWW : CustomYieldInstruction
    {
        volatile bool done;
        public bool isDone => done;
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
        public override bool keepWaiting => !done;

        public WWW(string url)
        {
            Task.Run(async () =>
            {
                try
                {
                    using (var res = await Networking.UnityWebRequest.client.GetAsync(url))
                    {
                        bytes = await res.Content.ReadAsByteArrayAsync();
                        error = Networking.UnityWebRequest.Failure(res);
                    }
                }
                catch (Exception e) { error = e.Message; }
                done = true;
            });
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] buffer = new byte[64 * 1024];
        protected virtual bool ReceiveData(byte[] data, int dataLength) => true;
        protected virtual void ReceiveContentLength(int contentLength) { }
        protected virtual void CompleteContent() { }

        internal async Task Feed(HttpResponseMessage res)
        {
            if (res.Content.Headers.ContentLength is long length) ReceiveContentLength((int)length);
            using (Stream s = await res.Content.ReadAsStreamAsync())
                for (int n; (n = await s.ReadAsync(buffer, 0, buffer.Length)) > 0;)
                    if (!ReceiveData(buffer, n)) return;
            CompleteContent();
        }
    }

    // Receives the body chunk by chunk (each chunk as large as the preallocated buffer, if given).
    public class DownloadHandlerScript : DownloadHandler
    {
        public DownloadHandlerScript() { }
        public DownloadHandlerScript(byte[] preallocatedBuffer) { buffer = preallocatedBuffer; }
    }

    public class UnityWebRequestAsyncOperation : CustomYieldInstruction
    {
        internal UnityWebRequest request;
        public override bool keepWaiting => !request.isDone;
    }

    public class UnityWebRequest : IDisposable
    {
        internal static readonly HttpClient client = new HttpClient();
        readonly string url, method;
        volatile bool done;
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone => done;
        public string error { get; private set; }

        public UnityWebRequest(string url) : this(url, "GET") { }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        // The request runs in the background; the download handler is fed as the body arrives.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task.Run(async () =>
            {
                try
                {
                    var req = new HttpRequestMessage(new HttpMethod(method), url);
                    using (var res = await client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead))
                    {
                        error = Failure(res);
                        if (downloadHandler != null) await downloadHandler.Feed(res);
                    }
                }
                catch (Exception e) { error = e.Message; }
                done = true;
            });
            return new UnityWebRequestAsyncOperation { request = this };
        }

        internal static string Failure(HttpResponseMessage res) =>
            res.IsSuccessStatusCode ? null : (int)res.StatusCode + " " + res.ReasonPhrase;

        /// <summary>
        /// Does nothing in this stub; Unity's Dispose frees the request and, by default, its
        /// download and upload handlers.
        /// </summary>
        public void Dispose() { }
    }
}
