using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Message;
using UnityEngine;
using Xunit;

// Managers: a confirmed order paid through QuickSDK's stand-in (unpaid) takes the failure path, and
// the illegal-process rule.
[Collection("engine")]
public class ManagerTests
{
    static void pumpUntil(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < 5000)
        {
            EngineLoop.Frame();
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void UnpaidOrderIsReportedAsFailed()
    {
        EngineLoop.Reset();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        WaitData.Singleton.Init();
        WindowManager.Singleton.Destroy();
        WindowManager.Singleton.initAllWindows();
        RechargeService.Singleton.initService();

        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        ReqQuickRechargeState state = null;
        Thread server = new Thread(() =>
        {
            using (TcpClient c = listener.AcceptTcpClient())
            {
                NetworkStream s = c.GetStream();
                ResBuyCoinInfo order = new ResBuyCoinInfo { isOk = true, coinId = 3, orderId = "cp-1", price = 6 };
                MemoryStream body = new MemoryStream();
                ProtoBuf.Serializer.Serialize(body, order);
                byte[] frame = NetworkManager.pack((int)ResBuyCoinInfo.MsgID.eMsgID, body.ToArray());
                s.Write(frame, 0, frame.Length);
                while (true)
                {
                    int id;
                    byte[] content = NetworkManager.readFrame(s, out id);
                    if (id == (int)ReqQuickRechargeState.MsgID.eMsgID)
                    {
                        state = ProtoBuf.Serializer.Deserialize<ReqQuickRechargeState>(new MemoryStream(content));
                        break;
                    }
                }
            }
        });
        server.IsBackground = true;
        server.Start();
        try
        {
            NetworkManager.Singleton.connect("127.0.0.1", port);
            pumpUntil(() => state != null);
            Assert.NotNull(state);
            Assert.False(state.isSuc);
            Assert.Equal("cp-1", state.cpOrderId);
            Assert.True(WindowManager.Singleton.isWindowOpen(WindowType.WindowTipNotifier));
        }
        finally
        {
            NetworkManager.Singleton.close();
            listener.Stop();
        }
    }

    [Fact]
    public void IllegalProcessRule()
    {
        Assert.True(IllegalProcessChecker.IsIllegal("GameGuardian"));
        Assert.True(IllegalProcessChecker.IsIllegal("Cheat Engine"));
        Assert.True(IllegalProcessChecker.IsIllegal("com.cih.gamecih2"));
        Assert.False(IllegalProcessChecker.IsIllegal("dotnet"));
        Assert.False(IllegalProcessChecker.IsIllegal(null));
        Assert.Equal("scanmem", IllegalProcessChecker.FindIllegal(new[] { "bash", "scanmem", "init" }));
        Assert.Null(IllegalProcessChecker.FindIllegal(new[] { "bash", "init" }));
    }
}
