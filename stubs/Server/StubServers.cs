// Part of the stand-in for the game's servers (see Program.cs): the HTTP login server (also an HTTP proxy), the
// TCP game server and the UDP battle server on 127.0.0.1, answering from the script.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StubServer
{
    /// <summary>
    /// The three listeners. TCP frames are NetworkManager's ([int32 len][int32 msgId][content]);
    /// UDP packets are UDPConnect's: client data [seq][roleId int64][msgId][content] is acked with
    /// [-4][seq]; server data [seq][msgId][content] is resent every 200 ms until acked with [-4][seq]
    /// or on a [-2][seq] request; a handshake [-1] is answered [-1][0], a ping [-3] with [-3][0].
    /// </summary>
    public class StubServers : IDisposable
    {
        private readonly Script mScript;
        private TcpListener mHttp;
        private TcpListener mTcp;
        private UdpClient mUdp;
        private volatile bool mStopped;
        private readonly List<TcpClient> mClients = new List<TcpClient>();
        private readonly Dictionary<int, byte[]> mUdpUnacked = new Dictionary<int, byte[]>();
        private int mUdpSeq;
        private IPEndPoint mUdpPeer;

        public StubServers(Script script)
        {
            mScript = script;
        }

        public int HttpPort { get { return ((IPEndPoint)mHttp.LocalEndpoint).Port; } }
        public int TcpPort { get { return ((IPEndPoint)mTcp.LocalEndpoint).Port; } }
        public int UdpPort { get { return ((IPEndPoint)mUdp.Client.LocalEndPoint).Port; } }

        public void Start()
        {
            mHttp = new TcpListener(IPAddress.Loopback, mScript.HttpPort);
            mHttp.Start();
            mTcp = new TcpListener(IPAddress.Loopback, mScript.TcpPort);
            mTcp.Start();
            mUdp = new UdpClient(new IPEndPoint(IPAddress.Loopback, mScript.UdpPort));
            Run(HttpLoop);
            Run(TcpLoop);
            Run(UdpLoop);
            Run(UdpResendLoop);
        }

        private static void Run(ThreadStart f)
        {
            Thread t = new Thread(f);
            t.IsBackground = true;
            t.Start();
        }

        // HTTP/1.1 on a plain socket, so that requests sent through it as an HTTP proxy (absolute
        // URLs, any Host) are served too. The reply is looked up by path and query, then by path.
        private void HttpLoop()
        {
            try
            {
                while (!mStopped)
                {
                    TcpClient c = mHttp.AcceptTcpClient();
                    Run(() => ServeHttp(c));
                }
            }
            catch (Exception)
            {
            }
        }

        private void ServeHttp(TcpClient c)
        {
            using (c)
            {
                try
                {
                    NetworkStream s = c.GetStream();
                    string[] request = ReadLine(s).Split(' ');
                    int length = 0;
                    string header;
                    while ((header = ReadLine(s)).Length > 0)
                    {
                        if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            length = int.Parse(header.Substring(15).Trim());
                    }
                    byte[] form = new byte[length];
                    for (int read = 0; read < length; ) read += s.Read(form, read, length - read);
                    Uri uri = new Uri(new Uri("http://127.0.0.1/"), request[1]);
                    string body;
                    Console.WriteLine("http " + uri.PathAndQuery + (length > 0 ? " " + Encoding.UTF8.GetString(form) : ""));
                    bool found = mScript.Http.TryGetValue(uri.PathAndQuery, out body) || mScript.Http.TryGetValue(uri.AbsolutePath, out body);
                    byte[] b = Encoding.UTF8.GetBytes(found ? body : "");
                    string head = "HTTP/1.1 " + (found ? "200 OK" : "404 Not Found") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] h = Encoding.ASCII.GetBytes(head);
                    s.Write(h, 0, h.Length);
                    s.Write(b, 0, b.Length);
                }
                catch (Exception)
                {
                }
            }
        }

        private static string ReadLine(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            int ch;
            while ((ch = s.ReadByte()) >= 0 && ch != '\n')
            {
                if (ch != '\r') sb.Append((char)ch);
            }
            return sb.ToString();
        }

        private void TcpLoop()
        {
            try
            {
                while (!mStopped)
                {
                    TcpClient c = mTcp.AcceptTcpClient();
                    lock (mClients) mClients.Add(c);
                    Run(() => Serve(c));
                }
            }
            catch (Exception)
            {
            }
        }

        private void Serve(TcpClient c)
        {
            try
            {
                NetworkStream s = c.GetStream();
                Send(s, mScript.OnConnect);
                int msgId;
                byte[] body;
                while ((body = NetworkManager.readFrame(s, out msgId)) != null)
                {
                    Console.WriteLine("tcp " + msgId);
                    List<Reply> replies = mScript.When(msgId, body);
                    if (replies != null || mScript.Tcp.TryGetValue(msgId, out replies)) Send(s, replies);
                }
            }
            catch (Exception)
            {
            }
            c.Close();
        }

        private static void Send(Stream s, List<Reply> replies)
        {
            foreach (Reply r in replies)
            {
                byte[] f = NetworkManager.pack(r.MsgId, r.Content);
                s.Write(f, 0, f.Length);
            }
        }

        private void UdpLoop()
        {
            try
            {
                while (!mStopped)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] p = mUdp.Receive(ref from);
                    mUdpPeer = from;
                    if (p.Length < 4) continue;
                    int head = ReadInt(p, 0);
                    if (head == -1 || head == -3)
                    {
                        UdpSend(Ints(head, 0));
                    }
                    else if (head == -4 && p.Length >= 8)
                    {
                        lock (mUdpUnacked) mUdpUnacked.Remove(ReadInt(p, 4));
                    }
                    else if (head == -2 && p.Length >= 8)
                    {
                        byte[] again;
                        lock (mUdpUnacked) mUdpUnacked.TryGetValue(ReadInt(p, 4), out again);
                        if (again != null) UdpSend(again);
                    }
                    else if (head > 0 && p.Length >= 16)
                    {
                        UdpSend(Ints(-4, head));
                        int msgId = ReadInt(p, 12);
                        Console.WriteLine("udp " + msgId);
                        List<Reply> replies;
                        if (!mScript.Udp.TryGetValue(msgId, out replies)) continue;
                        foreach (Reply r in replies)
                        {
                            byte[] d = new byte[8 + r.Content.Length];
                            int seq = Interlocked.Increment(ref mUdpSeq);
                            Array.Copy(Ints(seq, r.MsgId), d, 8);
                            Array.Copy(r.Content, 0, d, 8, r.Content.Length);
                            lock (mUdpUnacked) mUdpUnacked[seq] = d;
                            UdpSend(d);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void UdpResendLoop()
        {
            while (!mStopped)
            {
                Thread.Sleep(200);
                List<byte[]> pending;
                lock (mUdpUnacked) pending = new List<byte[]>(mUdpUnacked.Values);
                foreach (byte[] d in pending) UdpSend(d);
            }
        }

        private void UdpSend(byte[] d)
        {
            if (mUdpPeer == null) return;
            try
            {
                mUdp.Send(d, d.Length, mUdpPeer);
            }
            catch (Exception)
            {
            }
        }

        private static byte[] Ints(int a, int b)
        {
            return new byte[] { (byte)(a >> 24), (byte)(a >> 16), (byte)(a >> 8), (byte)a, (byte)(b >> 24), (byte)(b >> 16), (byte)(b >> 8), (byte)b };
        }

        private static int ReadInt(byte[] b, int off)
        {
            return (b[off] << 24) | (b[off + 1] << 16) | (b[off + 2] << 8) | b[off + 3];
        }

        public void Dispose()
        {
            mStopped = true;
            try { mHttp.Stop(); } catch (Exception) { }
            try { mTcp.Stop(); } catch (Exception) { }
            try { mUdp.Close(); } catch (Exception) { }
            lock (mClients)
            {
                foreach (TcpClient c in mClients) c.Close();
            }
        }
    }
}
