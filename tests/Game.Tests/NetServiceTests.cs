using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Message;
using UnityEngine;
using Xunit;

public class NetServiceTests
{
    private static void pumpUntil(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < 5000)
        {
            EngineLoop.Frame();
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void FrameRoundTrips()
    {
        byte[] frame = NetworkManager.pack(130202, new byte[] { 7, 8 });
        Assert.Equal(new byte[] { 0, 0, 0, 6, 0, 1, 0xFC, 0x9A, 7, 8 }, frame);
        int id;
        byte[] content = NetworkManager.readFrame(new System.IO.MemoryStream(frame), out id);
        Assert.Equal(130202, id);
        Assert.Equal(new byte[] { 7, 8 }, content);
    }

    [Fact]
    public void LoginRequestReachesServerAndReplyReachesHandler()
    {
        EngineLoop.Reset();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        int received = 0;
        Thread server = new Thread(() =>
        {
            using (TcpClient c = listener.AcceptTcpClient())
            {
                NetworkStream s = c.GetStream();
                int id;
                byte[] content = NetworkManager.readFrame(s, out id);
                ReqLogin req = ProtoBuf.Serializer.Deserialize<ReqLogin>(new System.IO.MemoryStream(content));
                if (id == (int)ReqLogin.MsgID.eMsgID && req.token == "tok") received = id;
                byte[] reply = NetworkManager.pack((int)ResPlayerInfo.MsgID.eMsgID, new byte[0]);
                s.Write(reply, 0, reply.Length);
                Thread.Sleep(500);
            }
        });
        server.IsBackground = true;
        server.Start();

        bool connected = false;
        CrossThreadQueue.ServerReplyHandler onConnect = m => connected = true;
        MessageUtils.addNetworkListener((int)MHeroMsgID.M_CONNECT_SUCCESS, onConnect);
        LoginService.Singleton.initService();
        ResPlayerInfo got = null;
        LoginService.Singleton.obs_resPlayerInfo.addListener(r => got = r);
        try
        {
            NetworkManager.Singleton.connect("127.0.0.1", port);
            pumpUntil(() => connected);
            Assert.True(connected);
            LoginService.Singleton.reqLogin("u1", "tok");
            pumpUntil(() => got != null);
            Assert.Equal((int)ReqLogin.MsgID.eMsgID, received);
            Assert.NotNull(got);
        }
        finally
        {
            MessageUtils.removeNetworkListener((int)MHeroMsgID.M_CONNECT_SUCCESS, onConnect);
            NetworkManager.Singleton.close();
            listener.Stop();
        }
    }
}
