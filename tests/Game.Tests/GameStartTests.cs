using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using StubServer;
using UnityEngine;
using Xunit;

// The game's singletons and the engine stand-in's scene are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Sends the game's HTTP requests (the resource server's own host name included) to the servers'
// stand-in that a test started, as the HTTP proxy setting does for the Player.
class TestProxy : IWebProxy
{
    public static Uri Address;

    [ModuleInitializer]
    internal static void Install()
    {
        HttpClient.DefaultProxy = new TestProxy();
    }

    public ICredentials Credentials { get; set; }
    public Uri GetProxy(Uri destination) { return Address; }
    public bool IsBypassed(Uri host) { return Address == null; }
}

public class GameStartTests
{
    [Fact]
    public void AwakeReachesTheLoginWindowThroughTheUpdateCheck()
    {
        Script script = Script.Parse(@"{ ""httpPort"": 0, ""tcpPort"": 0, ""udpPort"": 0, ""http"": {
            ""/ResServer/download?file=Check/StreamingAssets/version.txt"": ""0.1.1"",
            ""/ResServer/download?file=Check/StreamingAssets/files.txt"": ""{\""fileList\"":[]}"" } }");
        string dataRoot = Path.Combine(Path.GetTempPath(), "game-start-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", dataRoot);
        using (StubServers servers = new StubServers(script))
        {
            servers.Start();
            TestProxy.Address = new Uri("http://127.0.0.1:" + servers.HttpPort + "/");
            try
            {
                EngineLoop.Reset();
                WindowManager.Singleton.Destroy();
                new GameObject("GameManager").AddComponent<GameManager>();
                Stopwatch sw = Stopwatch.StartNew();
                while (!WindowManager.Singleton.isWindowOpen(WinNames.WindowLogin) && sw.ElapsedMilliseconds < 10000)
                {
                    EngineLoop.Frame();
                    Thread.Sleep(5);
                }
                Assert.Equal(GameManager.GameState.Login, GameManager.Singleton.CurrentState);
                Assert.True(WindowManager.Singleton.isWindowOpen(WinNames.WindowLogin));
                // The packaged files were extracted into the data path before the update check.
                Assert.True(File.Exists(Path.Combine(GameConfig.DataPath, "mapFiles.txt")));
            }
            finally
            {
                TestProxy.Address = null;
                Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", null);
                EngineLoop.Reset();
            }
        }
    }
}
