// Stand-in for UnityEngine.Networking.UnityWebRequest: a GET or POST sent on SendWebRequest through the same
// HTTP transfer as WWW; the returned operation finishes (for coroutines) when the response is in.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal UnityWebRequest m_Request;
        public byte[] data { get { HttpTransfer t = m_Request.m_Transfer; return t != null && t.done ? t.data : null; } }
        public string text { get { byte[] d = data; return d == null ? null : Encoding.UTF8.GetString(d); } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly UnityWebRequest m_Request;
        internal UnityWebRequestAsyncOperation(UnityWebRequest r) { m_Request = r; }
        public UnityWebRequest webRequest { get { return m_Request; } }
        public override bool isDone { get { if (m_Request.isDone) SetDone(); return m_Request.isDone; } }
        public override float progress { get { return m_Request.downloadProgress; } }
    }

    public class UnityWebRequest : IDisposable
    {
        internal HttpTransfer m_Transfer;
        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        byte[] m_Body;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; downloadHandler = new DownloadHandler(); downloadHandler.m_Request = this; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, "POST");
            r.m_Body = formData.data;
            foreach (KeyValuePair<string, string> h in formData.headers) r.m_Headers[h.Key] = h.Value;
            return r;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; private set; }
        public bool isDone { get { return m_Transfer != null && m_Transfer.done; } }
        public float downloadProgress { get { return m_Transfer == null ? 0f : m_Transfer.progress; } }
        public long responseCode { get { return isDone ? m_Transfer.status : 0; } }
        public bool isNetworkError { get { return isDone && m_Transfer.networkError; } }
        public bool isHttpError { get { return isDone && !m_Transfer.networkError && m_Transfer.status >= 400; } }
        public string error { get { return isDone ? m_Transfer.error : null; } }

        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }
        public string GetResponseHeader(string name) { string v; return isDone && m_Transfer.headers.TryGetValue(name, out v) ? v : null; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Transfer == null) m_Transfer = new HttpTransfer(method, url, m_Body, m_Headers);
            return new UnityWebRequestAsyncOperation(this);
        }
        public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }
        public void Abort() { if (m_Transfer != null) m_Transfer.Abort(); }
        public void Dispose() { if (m_Transfer != null && !m_Transfer.done) m_Transfer.Abort(); }
    }
}
