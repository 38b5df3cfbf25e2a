// Stand-in for UnityEngine.WWW: a real HTTP GET, always through the proxy that the setting WWW_PROXY
// names (for example http://127.0.0.1:8080), so a run or a test answers the game's servers itself.
// Without WWW_PROXY the request fails at once with a connection error and no network is touched.
// The test driver waits for open requests before each frame; the paced start does not.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly List<Task> open = new List<Task>();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        readonly string url;
        readonly Task task;
        volatile bool finished;
        string failure;
        byte[] bytes;

        public WWW(string url)
        {
            this.url = url;
            string proxy = Environment.GetEnvironmentVariable("WWW_PROXY");
            if (string.IsNullOrEmpty(proxy))
            {
                failure = "Could not connect to " + url + ": no network (WWW_PROXY is not set)";
                finished = true;
                return;
            }
            task = Task.Run(async () =>
            {
                try
                {
                    using var client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true })
                    { Timeout = TimeSpan.FromSeconds(10) };
                    using var response = await client.GetAsync(url, cancel.Token);
                    bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                catch (Exception e) { failure ??= e.Message; }
                finally { finished = true; }
            });
            lock (open) open.Add(task);
        }

        internal static void Settle()
        {
            Task[] waiting;
            lock (open) { waiting = open.ToArray(); open.Clear(); }
            foreach (var t in waiting) t.Wait(TimeSpan.FromSeconds(15));
        }

        public bool isDone => finished;
        public string error => finished ? failure : null;
        public string text => finished && bytes != null ? Encoding.UTF8.GetString(bytes) : "";
        /// <summary>A blank placeholder for the downloaded image.</summary>
        public Texture2D texture => finished && failure == null && bytes != null ? new Texture2D(0, 0) { name = url } : null;

        public void Dispose()
        {
            if (finished) return;
            failure = "WWW was disposed";
            cancel.Cancel();
            finished = true;
        }
    }
}
