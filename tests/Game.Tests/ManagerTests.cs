using System.Diagnostics;
using System.IO;
using Message;
using UnityEngine;
using Xunit;

// Managers: a confirmed order paid through QuickSDK's stand-in (unpaid) takes the failure path, the
// object pool spawns and takes back objects, and the game quits on resume while a known cheat tool runs.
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

    // The object pool as GameManager makes it: a spawn under a parent stands where it was asked, and
    // once recycled the object is the pool's again, so the parent's end leaves it for the next spawn.
    [Fact]
    public void PoolSpawnsAtTheAskedPoseAndKeepsRecycledObjects()
    {
        TestSupport.reset();
        new GameObject("GameManager").AddComponent<GameManager>();
        MonoObjectPool pool = MonoObjectPool.Singleton;
        pool.add(new GameObject("spark"), 1, false);
        GameObject parent = new GameObject("parent");
        parent.transform.position = new Vector3(5, 0, 0);
        GameObject go = pool.spawn("spark", new Vector3(1, 2, 3), Quaternion.identity, parent.transform);
        Assert.Equal(new Vector3(1, 2, 3), go.transform.position);

        go.recycle();
        Object.DestroyImmediate(parent);
        Assert.Same(go, pool.spawn("spark"));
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
