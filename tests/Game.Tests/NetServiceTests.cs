using System;
using System.Diagnostics;
using System.Threading;
using Message;
using StubServer;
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
        // The servers' stand-in answers a ReqLogin with the scripted ResPlayerInfo, so the reply
        // only comes back if the request reached it.
        Script script = Script.Parse(@"{ ""httpPort"": 0, ""tcpPort"": 0, ""udpPort"": 0, ""tcp"": {
            ""ReqLogin"": [ { ""type"": ""ResPlayerInfo"", ""fields"": { ""roleId"": 7, ""name"": ""Bubble"" } } ] } }");
        using (StubServers servers = new StubServers(script))
        {
            servers.Start();
            bool connected = false;
            CrossThreadQueue.ServerReplyHandler onConnect = m => connected = true;
            MessageUtils.addNetworkListener((int)MHeroMsgID.M_CONNECT_SUCCESS, onConnect);
            LoginService.Singleton.initService();
            ResPlayerInfo got = null;
            LoginService.Singleton.obs_resPlayerInfo.addListener(r => got = r);
            try
            {
                NetworkManager.Singleton.connect("127.0.0.1", servers.TcpPort);
                pumpUntil(() => connected);
                Assert.True(connected);
                LoginService.Singleton.reqLogin("u1", "tok");
                pumpUntil(() => got != null);
                Assert.NotNull(got);
                Assert.Equal("Bubble", got.name);
            }
            finally
            {
                MessageUtils.removeNetworkListener((int)MHeroMsgID.M_CONNECT_SUCCESS, onConnect);
                NetworkManager.Singleton.close();
            }
        }
    }
}
