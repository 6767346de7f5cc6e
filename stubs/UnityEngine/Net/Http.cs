// The HTTP transfer behind WWW: a real request through .NET's HttpClient (which honours the
// proxy environment variables) on a background task, or a local file read for file:// URLs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal sealed class HttpTransfer
    {
        static readonly HttpClient s_client = new HttpClient();
        readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        volatile bool m_done;
        long m_received, m_total = -1;

        public bool done { get { return m_done; } }
        public byte[] data { get; private set; }
        public string error { get; private set; }
        public float progress
        {
            get
            {
                if (m_done) return 1f;
                long t = Interlocked.Read(ref m_total), r = Interlocked.Read(ref m_received);
                return t > 0 ? Math.Min(0.99f, (float)r / t) : 0f;
            }
        }

        public HttpTransfer(string method, string url, byte[] body, Dictionary<string, string> requestHeaders)
        {
            Task.Run(() => Run(method, url, body, requestHeaders));
        }

        public void Abort() { m_cancel.Cancel(); }

        async Task Run(string method, string url, byte[] body, Dictionary<string, string> requestHeaders)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    string path = uri.LocalPath;
                    if (File.Exists(path)) data = File.ReadAllBytes(path);
                    else error = "Couldn't open file " + path;
                    return;
                }
                HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), uri);
                if (body != null) req.Content = new ByteArrayContent(body);
                if (requestHeaders != null)
                    foreach (KeyValuePair<string, string> h in requestHeaders)
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                        {
                            req.Content.Headers.Remove(h.Key);
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                using (HttpResponseMessage resp = await s_client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, m_cancel.Token))
                {
                    int status = (int)resp.StatusCode;
                    if (resp.Content.Headers.ContentLength.HasValue) Interlocked.Exchange(ref m_total, resp.Content.Headers.ContentLength.Value);
                    MemoryStream ms = new MemoryStream();
                    using (Stream s = await resp.Content.ReadAsStreamAsync())
                    {
                        byte[] buf = new byte[16384];
                        int n;
                        while ((n = await s.ReadAsync(buf, 0, buf.Length, m_cancel.Token)) > 0)
                        {
                            ms.Write(buf, 0, n);
                            Interlocked.Add(ref m_received, n);
                        }
                    }
                    data = ms.ToArray();
                    if (status >= 400) error = status + " " + resp.ReasonPhrase;
                }
            }
            catch (OperationCanceledException) { error = "Request aborted"; }
            catch (Exception e)
            {
                Exception inner = e;
                while (inner.InnerException != null) inner = inner.InnerException;
                error = inner.Message;
            }
            finally
            {
                if (data == null) data = new byte[0];
                m_done = true;
            }
        }
    }
}
