// Stand-ins for UnityEngine.WWW and WWWForm. A WWW starts its request when made and is a CustomYieldInstruction:
// "yield return www" keeps the coroutine waiting until the transfer is done. As in Unity, a download is seen done
// only from a later frame than the one that started it, never within the call that made it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly HttpTransfer m_Transfer;
        readonly string m_Url;
        readonly int m_Frame = Time.frameCount;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            Dictionary<string, string> h = headers;
            if (postData != null && (h == null || !h.ContainsKey("Content-Type")))
            {
                h = h == null ? new Dictionary<string, string>() : new Dictionary<string, string>(h);
                h["Content-Type"] = "application/x-www-form-urlencoded";
            }
            m_Transfer = new HttpTransfer(postData == null ? "GET" : "POST", url, postData, h);
        }

        public override bool keepWaiting { get { return !isDone; } }
        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Transfer.done && Time.frameCount > m_Frame; } }
        public float progress { get { return isDone ? 1f : Math.Min(0.99f, m_Transfer.progress); } }
        // Null while running or after success; the failure message, or "<status> <reason>" for an HTTP error status.
        public string error { get { return isDone ? m_Transfer.error : null; } }
        public byte[] bytes { get { return isDone ? m_Transfer.data : new byte[0]; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int bom = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, bom, b.Length - bom);
            }
        }
        /// <summary>
        /// Only PNG data loads, since this Texture2D decodes no other format; Unity's also takes
        /// JPG.
        /// </summary>
        public void LoadImageIntoTexture(Texture2D tex) { if (isDone) tex.LoadImage(bytes); }

        public void Dispose() { if (!m_Transfer.done) m_Transfer.Abort(); }

        // Percent-encodes as Unity does: bytes outside printable ASCII and the reserved characters become %xx
        // (lower-case hex), a space becomes "+".
        public static string EscapeURL(string s)
        {
            if (s == null) return null;
            const string forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                if (b == ' ') sb.Append('+');
                else if (b < 32 || b > 126 || forbidden.IndexOf((char)b) >= 0) sb.Append('%').Append(b.ToString("x2"));
                else sb.Append((char)b);
            }
            return sb.ToString();
        }
    }

    // A POST body: url-encoded fields, or multipart/form-data once binary data is added.
    public class WWWForm
    {
        readonly List<string> m_Names = new List<string>();
        readonly List<byte[]> m_Data = new List<byte[]>();
        readonly List<string> m_FileNames = new List<string>();
        readonly List<string> m_Types = new List<string>();
        readonly string m_Boundary = "----UnityForm" + Guid.NewGuid().ToString("N").Substring(0, 16);
        bool m_ContainsFiles;

        public void AddField(string fieldName, string value) { Add(fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, "text/plain; charset=\"utf-8\""); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            m_ContainsFiles = true;
            Add(fieldName, contents, fileName ?? fieldName + ".dat", "application/octet-stream");
        }
        void Add(string name, byte[] data, string file, string type)
        {
            m_Names.Add(name); m_Data.Add(data); m_FileNames.Add(file); m_Types.Add(type);
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = m_ContainsFiles ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                if (!m_ContainsFiles)
                {
                    for (int i = 0; i < m_Names.Count; i++)
                    {
                        if (i > 0) ms.WriteByte((byte)'&');
                        Write(ms, WWW.EscapeURL(m_Names[i]) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(m_Data[i])));
                    }
                    return ms.ToArray();
                }
                for (int i = 0; i < m_Names.Count; i++)
                {
                    Write(ms, "--" + m_Boundary + "\r\nContent-Type: " + m_Types[i] + "\r\nContent-disposition: form-data; name=\"" + m_Names[i] + "\"");
                    if (m_FileNames[i] != null) Write(ms, "; filename=\"" + m_FileNames[i] + "\"");
                    Write(ms, "\r\n\r\n");
                    ms.Write(m_Data[i], 0, m_Data[i].Length);
                    Write(ms, "\r\n");
                }
                Write(ms, "--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
        static void Write(MemoryStream ms, string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
    }
}
