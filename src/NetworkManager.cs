/*
 * Owns one TCP connection at a time to the game server. connect starts a background thread that
 * dials with a timeout, publishes the client and stream under mLock, then reads frames until the
 * stream ends or fails, handing each to MessageUtils.sendToGameLogic. send writes packed frames
 * from any thread under the same lock. mGeneration numbers each connect or close, so once a newer
 * call has superseded an older thread, that thread's results and cleanup are dropped.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The TCP link to the game server. Each frame on the stream is
/// [int32 length][int32 msgId][protobuf content], ints big-endian, length counting msgId and content.
/// Received frames go to the main thread through CrossThreadQueue; connection results go the same
/// way under the MHeroMsgID ids.
/// </summary>
public class NetworkManager : SingletonTemplate<NetworkManager>
{
    /// <summary>
    /// Upper bound on the length field, 4 MiB; readFrame throws on anything larger instead of
    /// allocating a buffer of that size.
    /// </summary>
    public const int MAX_FRAME = 4 * 1024 * 1024;
    public int connectTimeout = 5000;

    private object mLock = new object();
    private TcpClient mClient;
    private NetworkStream mStream;
    /// <summary>
    /// Bumped by each connect and close; a reader thread touches shared state or notifies only
    /// while its captured gen still equals it.
    /// </summary>
    private int mGeneration;

    public void connect(string host, int port)
    {
        int gen;
        lock (mLock)
        {
            // Closing the old link first makes its reader's blocking Read end; by the time that
            // thread checks, gen has already moved on.
            closeLocked();
            gen = ++mGeneration;
        }
        Thread t = new Thread(() => run(host, port, gen));
        t.IsBackground = true;
        t.Start();
    }

    /// <summary>
    /// Connects to a server list entry's "ip", written "host:port".
    /// </summary>
    public bool connect(string address)
    {
        if (string.IsNullOrEmpty(address)) return false;
        int idx = address.LastIndexOf(':');
        int port;
        // idx <= 0 rejects a missing colon and an empty host; "gate:9000" gives host "gate" and
        // port 9000, and LastIndexOf leaves any earlier colons in the host.
        if (idx <= 0 || !int.TryParse(address.Substring(idx + 1), out port)) return false;
        connect(address.Substring(0, idx), port);
        return true;
    }

    private void run(string host, int port, int gen)
    {
        TcpClient client = new TcpClient();
        try
        {
            IAsyncResult ar = client.BeginConnect(host, port, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(connectTimeout))
            {
                client.Close();
                notify(gen, MHeroMsgID.M_CONNECT_TIMEOUT);
                return;
            }
            client.EndConnect(ar);
            client.NoDelay = true;
        }
        catch (Exception e)
        {
            client.Close();
            Logger.err("连接服务器失败:" + host + ":" + port + " " + e.Message);
            notify(gen, MHeroMsgID.M_CONNECT_FAILED);
            return;
        }
        NetworkStream stream;
        lock (mLock)
        {
            // A connect or close that ran during the dial has made this attempt stale, so the new
            // socket is dropped without any notification.
            if (gen != mGeneration)
            {
                client.Close();
                return;
            }
            mClient = client;
            mStream = stream = client.GetStream();
        }
        notify(gen, MHeroMsgID.M_CONNECT_SUCCESS);
        try
        {
            int msgId;
            byte[] content;
            while ((content = readFrame(stream, out msgId)) != null)
            {
                MessageUtils.sendToGameLogic(msgId, content);
            }
        }
        catch (Exception)
        {
        }
        bool lost;
        lock (mLock)
        {
            // Only a reader whose gen is still current and whose client is still the shared one
            // clears the fields and reports M_DISCONNECT; a link replaced by connect or close
            // exits quietly.
            lost = gen == mGeneration && mClient == client;
            if (lost) closeLocked();
        }
        if (lost) MessageUtils.sendToGameLogic((int)MHeroMsgID.M_DISCONNECT, null);
    }

    private void notify(int gen, MHeroMsgID id)
    {
        if (gen == mGeneration) MessageUtils.sendToGameLogic((int)id, null);
    }

    public bool isConnected()
    {
        lock (mLock)
        {
            return mClient != null && mClient.Connected;
        }
    }

    public void send(SMessage msg)
    {
        // Packing happens before taking the lock, so only the write itself is serialized against
        // other senders and close.
        byte[] frame = pack(msg.MsgId, msg.Content);
        lock (mLock)
        {
            if (mStream == null)
            {
                Logger.err("未连接服务器,消息未发送:" + msg.MsgId);
                return;
            }
            try
            {
                mStream.Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                Logger.err("发送消息失败:" + msg.MsgId + " " + e.Message);
            }
        }
    }

    public void close()
    {
        lock (mLock)
        {
            mGeneration++;
            closeLocked();
        }
    }

    private void closeLocked()
    {
        if (mClient != null)
        {
            mClient.Close();
        }
        mClient = null;
        mStream = null;
    }

    public static byte[] pack(int msgId, byte[] content)
    {
        int n = content == null ? 0 : content.Length;
        byte[] frame = new byte[8 + n];
        // The length field counts msgId's 4 bytes plus the content: a 10-byte content gives an
        // 18-byte frame whose header reads length 14.
        writeInt(frame, 0, 4 + n);
        writeInt(frame, 4, msgId);
        if (n > 0) Array.Copy(content, 0, frame, 8, n);
        return frame;
    }

    /// <summary>
    /// Reads one frame; null at the end of the stream.
    /// </summary>
    public static byte[] readFrame(Stream stream, out int msgId)
    {
        msgId = 0;
        byte[] head = new byte[8];
        if (!readFully(stream, head, 8)) return null;
        int length = readInt(head, 0);
        // A length under 4 could not even hold msgId; the exception ends run's read loop through
        // its catch.
        if (length < 4 || length > MAX_FRAME) throw new IOException("bad frame length " + length);
        msgId = readInt(head, 4);
        byte[] content = new byte[length - 4];
        if (!readFully(stream, content, content.Length)) return null;
        return content;
    }

    private static bool readFully(Stream stream, byte[] buf, int count)
    {
        int off = 0;
        while (off < count)
        {
            int n = stream.Read(buf, off, count - off);
            if (n <= 0) return false;
            off += n;
        }
        return true;
    }

    private static void writeInt(byte[] b, int off, int v)
    {
        Array.Copy(BitConverter.GetBytes(BigEndian.ToBigEndian(v)), 0, b, off, 4);
    }

    private static int readInt(byte[] b, int off)
    {
        return BigEndian.ToBigEndian(BitConverter.ToInt32(b, off));
    }
}
