// Stand-in for Unity's engine API: WWW, a real GET (http, https or file) on a background task.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine {
public class WWW : IDisposable {
    /// <summary>
    /// Requests here fail after 30 seconds, with the timeout's message as the error. Unity's WWW
    /// sets no timeout of its own.
    /// </summary>
    static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
    readonly CancellationTokenSource mCancel = new CancellationTokenSource();
    volatile bool mDone;
    byte[] mBytes;
    string mError;

    public WWW(string url) {
        Task.Run(async () => {
            try {
                Uri uri = new Uri(url);
                if (uri.IsFile) mBytes = File.ReadAllBytes(uri.LocalPath);
                else {
                    using (HttpResponseMessage r = await sClient.GetAsync(uri, mCancel.Token)) {
                        if (r.IsSuccessStatusCode) mBytes = await r.Content.ReadAsByteArrayAsync();
                        else mError = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                }
            } catch (Exception e) {
                mError = e.Message;
            }
            mDone = true;
        });
    }
    public bool isDone { get { return mDone; } }
    public string error { get { return mDone ? mError : null; } }
    public string text { get { return mDone && mBytes != null ? Encoding.UTF8.GetString(mBytes).TrimStart('\uFEFF') : ""; } }
    public void Dispose() { mCancel.Cancel(); }
}
}
