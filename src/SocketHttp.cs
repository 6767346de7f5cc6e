using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// A plain HTTP/1.0 GET over a socket, run on its own thread; the callbacks run on the main
/// thread (through ConnectManager.update). Progress is reported scaled to processLen.
/// </summary>
public class SocketHttp
{
    private int mTimeout;
    private Action<string> mCmpCallback;
    private float mProcessLen;
    private Action mFailCallback;
    private Action<float> mProgress;
    private string mUrl;

    public SocketHttp(int timeout, Action<string> cmpCallback, float processLen, Action failCallback, string url, Action<float> progress)
    {
        mTimeout = timeout;
        mCmpCallback = cmpCallback;
        mProcessLen = processLen;
        mFailCallback = failCallback;
        mUrl = url;
        mProgress = progress;
        Thread t = new Thread(run);
        t.IsBackground = true;
        t.Start();
    }

    private void run()
    {
        string body;
        try
        {
            body = get();
        }
        catch (Exception e)
        {
            Logger.err("SocketHttp 请求失败:" + mUrl + " " + e.Message);
            body = null;
        }
        // Callbacks run on the main thread. A null body, from an exception or any failed check,
        // selects mFailCallback.
        SingletonTemplate<ConnectManager>.Singleton.post(() =>
        {
            if (body == null)
            {
                if (mFailCallback != null) mFailCallback();
            }
            else if (mCmpCallback != null)
            {
                mCmpCallback(body);
            }
        });
    }

    private string get()
    {
        Uri uri = new Uri(mUrl);
        using (TcpClient client = new TcpClient())
        {
            // mTimeout is in seconds, and 0 or below falls back to 5000 ms. For example, 3 gives
            // 3000 ms for the connect and for each read.
            int ms = mTimeout > 0 ? mTimeout * 1000 : 5000;
            IAsyncResult ar = client.BeginConnect(uri.Host, uri.Port, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(ms)) return null;
            client.EndConnect(ar);
            client.ReceiveTimeout = ms;
            NetworkStream stream = client.GetStream();
            // HTTP/1.0 with Connection: close, so the body runs to the end of the stream and no
            // chunked decoding is needed.
            byte[] req = Encoding.ASCII.GetBytes("GET " + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Host + "\r\nConnection: close\r\n\r\n");
            stream.Write(req, 0, req.Length);
            MemoryStream all = new MemoryStream();
            byte[] buf = new byte[8192];
            int n;
            int bodyStart = -1;
            long total = -1;
            while ((n = stream.Read(buf, 0, buf.Length)) > 0)
            {
                all.Write(buf, 0, n);
                if (bodyStart < 0)
                {
                    // Re-decodes everything read so far until the blank line appears, so headers
                    // split across reads are still found.
                    string head = Encoding.ASCII.GetString(all.GetBuffer(), 0, (int)all.Length);
                    int end = head.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    if (end >= 0)
                    {
                        bodyStart = end + 4;
                        // Any status other than 200, redirects included, counts as failure.
                        if (!head.StartsWith("HTTP/1.1 200") && !head.StartsWith("HTTP/1.0 200")) return null;
                        foreach (string line in head.Substring(0, end).Split(new[] { "\r\n" }, StringSplitOptions.None))
                        {
                            if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            {
                                // A missing Content-Length leaves total at -1 and an unparsable
                                // one sets it to 0; either way no progress is posted.
                                long.TryParse(line.Substring(15).Trim(), out total);
                            }
                        }
                    }
                }
                if (bodyStart >= 0 && total > 0 && mProgress != null)
                {
                    // Fraction of the body received, capped at 1, times processLen. For example,
                    // 500 of 2000 bytes with processLen 0.4 posts 0.1.
                    float progress = Math.Min(1f, (all.Length - bodyStart) / (float)total) * mProcessLen;
                    SingletonTemplate<ConnectManager>.Singleton.post(() => mProgress(progress));
                }
            }
            // The stream ended before the header terminator: failure.
            if (bodyStart < 0) return null;
            return Encoding.UTF8.GetString(all.GetBuffer(), bodyStart, (int)all.Length - bodyStart);
        }
    }
}
