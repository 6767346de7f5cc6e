using System.Diagnostics;
using System.IO;
using Message;
using UnityEngine;
using Xunit;

// Managers: a confirmed order paid through QuickSDK's stand-in (unpaid) takes the failure path, and
// the game quits on resume while a known cheat tool runs.
[Collection("engine")]
public class ManagerTests
{
    [Fact]
    public void UnpaidOrderIsReportedAsFailed()
    {
        TestSupport.freshScene();
        RechargeService.Singleton.initService();
        using (GamePeer peer = new GamePeer())
        {
            peer.reply(new ResBuyCoinInfo { isOk = true, coinId = 3, orderId = "cp-1", price = 6 });
            ReqQuickRechargeState state = peer.expect<ReqQuickRechargeState>();
            Assert.False(state.isSuc);
            Assert.Equal("cp-1", state.cpOrderId);
            Assert.True(WindowManager.Singleton.isWindowOpen(WindowType.WindowTipNotifier));
        }
    }

    [Fact]
    public void StartOrResumeWithCheatToolRunningQuits()
    {
        TestSupport.reset();
        new GameObject("GameManager").AddComponent<GameManager>();
        EngineLoop.Frame();
        Assert.False(EngineLoop.QuitRequested);

        // A process named as a memory editor (a copy of sleep).
        string dir = Path.Combine(Path.GetTempPath(), "cheat-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string tool = Path.Combine(dir, "scanmem");
        File.Copy("/bin/sleep", tool);
        using (Process p = Process.Start(tool, "30"))
        {
            try
            {
                EngineLoop.Pause(true);
                EngineLoop.Pause(false);
                Assert.True(EngineLoop.QuitRequested);

                // The start's first frame sends OnApplicationPause(false), as Unity does.
                TestSupport.reset(true);
                new GameObject("GameManager").AddComponent<GameManager>();
                EngineLoop.Frame();
                Assert.True(EngineLoop.QuitRequested);
            }
            finally
            {
                p.Kill();
                Directory.Delete(dir, true);
            }
        }
    }
}
