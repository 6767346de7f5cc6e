using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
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

// Shared by the test files: frames, the tables, the game's connection to a loopback peer, and views.
static class TestSupport
{
    // Runs frames until `done` holds or 5 s pass.
    public static void pumpUntil(Func<bool> done, int ms = 5000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < ms)
        {
            EngineLoop.Frame();
            Thread.Sleep(5);
        }
    }

    // Loads the config tables, the text table and the global table as the Loading state does.
    public static void loadTables()
    {
        ConfLoader.Singleton.init("123456");
        BeanFactory.loadAll();
        GameDataManager.Instance.LanguageContainer.loadDataFromBin();
        GameDataManager.Instance.t_globalContainer.loadDataFromBin();
        ConfLoader.Singleton.kill();
    }

    static string dataRoot;

    // Where every start helper begins: the game as a new install started in a new process. The windows that
    // the last test left open are closed (they listen on GED's dispatcher and bind the services' values), its
    // connection and HTTP proxy dropped, the scene emptied, and the data folder is a new one (no stored login,
    // last server or settings) unless `keepData` (the same install started again). The dispatcher, the
    // windows, the services, the player and the data that they keep are made anew. The login screen's game
    // notice stays shown once a process (its flag is private), as in the program.
    public static void reset(bool keepData = false)
    {
        WindowManager.Singleton.closeAll();
        NetworkManager.Singleton.close();
        EngineLoop.Reset();
        TestProxy.Address = null;
        if (!keepData || dataRoot == null)
        {
            if (dataRoot != null)
            {
                try { Directory.Delete(dataRoot, true); }
                catch (IOException) { }
            }
            dataRoot = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        }
        Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", dataRoot);
        drop<WindowManager>();
        drop<GED>();
        drop<PlayerLocalSetting>();
        drop<ServiceListManager>();
        drop<LoginManager>();
        drop<PlayerInfo>();
        drop<HeadImgManager>();
        drop<TaskSystem>();
        drop<InviteTimeMrg>();
        drop<TimeBoxData>();
        drop<RuneSystem>();
        drop<PopoLevelupData>();
        drop<PlayerLevelUpData>();
        drop<SigninSystem>();
        drop<TodayPopWindowManager>();
        drop<PublicWindowManager>();
        drop<HeartBeatManager>();
        drop<OtherPlayerUrlHeadManager>();
        drop<PlayerManager>();
        drop<ActorManager>();
        drop<JoystickManager>();
        drop<MapManager>();
        BattingData.Clear();
        drop<LoginService>();
        drop<MapService>();
        drop<FightService>();
        drop<ChatService>();
        drop<BagService>();
        drop<MallStoreService>();
        drop<FriendService>();
        drop<TeamService>();
        drop<TaskService>();
        drop<RuneService>();
        drop<MailService>();
        drop<ChallengeService>();
        drop<SignInService>();
        drop<CardService>();
        drop<BombService>();
        drop<PlayerService>();
        drop<BoxService>();
        drop<RechargeService>();
        drop<FunctionService>();
        drop<RankService>();
    }

    static void drop<T>() where T : SingletonTemplate<T>, new()
    {
        if (!SingletonTemplate<T>.IsNull())
            SingletonTemplate<T>.Singleton.Destroy();
    }

    // A new scene with the message queue, the wait window and every window registered.
    public static WindowManager freshScene()
    {
        reset();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        WaitData.Singleton.Init();
        WindowManager.Singleton.initAllWindows();
        return WindowManager.Singleton;
    }

    // GameManager started at its inspector state Main (a scene saved so starts there), with the assets and
    // services loaded as after the update check.
    public static GameManager mainState()
    {
        reset();
        GameObject root = new GameObject("GameManager");
        root.SetActive(false);
        root.AddComponent<GameManager>()._CurrentState = GameManager.GameState.Main;
        root.SetActive(true);
        GameManager.Singleton.initAssets();
        return GameManager.Singleton;
    }

    // The game in its Main state (mainState) with the player's info, the game connected to a peer, and the
    // main screen opened by loading the lobby as the program does once the server has sent the player's
    // friends, tasks and sign-in.
    public static GamePeer mainScreen(Message.ResPlayerInfo player)
    {
        mainState();
        PlayerInfo.Singleton.Init(player);
        GamePeer peer = new GamePeer();
        // What the game server sends with the player's info.
        peer.reply(new Message.ResFriendInfo());
        peer.reply(new Message.ResAllTaskInfo());
        peer.reply(new Message.ResSignInfo());
        pumpUntil(() => FriendService.Singleton.reqAddList != null);
        GameManager.Singleton.loadScene("UIScene", GameManager.GameState.Main);
        pumpUntil(() => WindowManager.Singleton.isWindowOpen(WinNames.WindowMainScrene));
        return peer;
    }

    // Clicks the Button at `path` under the panel of `layer`.
    public static void click(UILayer layer, string path)
    {
        WindowManager.Singleton.getPanel(layer).Find(path).GetComponent<Button>().onClick.Invoke();
    }

    // The texts shown (active) under the objects named `name` in a view.
    public static List<string> shown(Transform root, string name)
    {
        List<string> list = new List<string>();
        foreach (Text t in root.GetComponentsInChildren<Text>())
            if (t.name == name) list.Add(t.text);
        return list;
    }

    // The index-th active Button named `name` under root.
    public static Button button(Transform root, string name, int index = 0)
    {
        List<Button> list = new List<Button>();
        foreach (Button b in root.GetComponentsInChildren<Button>())
            if (b.name == name) list.Add(b);
        return list[index];
    }
}

// The game server's side of the game's TCP connection: accepts NetworkManager's connection on a
// loopback port, records the frames it receives, and writes replies built from the game's messages.
class GamePeer : IDisposable
{
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    NetworkStream stream;
    BlockingCollection<KeyValuePair<int, byte[]>> received = new BlockingCollection<KeyValuePair<int, byte[]>>();

    public GamePeer()
    {
        listener.Start();
        Thread t = new Thread(() =>
        {
            TcpClient c = listener.AcceptTcpClient();
            stream = c.GetStream();
            try
            {
                while (true)
                {
                    int id;
                    byte[] body = NetworkManager.readFrame(stream, out id);
                    if (body == null) break; // the game closed the connection
                    received.Add(new KeyValuePair<int, byte[]>(id, body));
                }
            }
            catch (Exception) { }
        });
        t.IsBackground = true;
        t.Start();
        NetworkManager.Singleton.connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        TestSupport.pumpUntil(() => stream != null && NetworkManager.Singleton.isConnected());
    }

    public void Dispose()
    {
        NetworkManager.Singleton.close();
        listener.Stop();
    }

    // Sends a server message to the game.
    public void reply<M>(M msg)
    {
        MemoryStream body = new MemoryStream();
        ProtoBuf.Serializer.Serialize(body, msg);
        byte[] frame = NetworkManager.pack(BaseService<MailService>.getMsgId<M>(), body.ToArray());
        stream.Write(frame, 0, frame.Length);
    }

    // Pumps frames until the peer has received a request of type M that `keep` accepts (others are skipped).
    public M expect<M>(Func<M, bool> keep = null)
    {
        int id = BaseService<MailService>.getMsgId<M>();
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < 5000)
        {
            EngineLoop.Frame();
            KeyValuePair<int, byte[]> got;
            while (received.TryTake(out got, 5))
                if (got.Key == id)
                {
                    M msg = ProtoBuf.Serializer.Deserialize<M>(new MemoryStream(got.Value));
                    if (keep == null || keep(msg)) return msg;
                }
        }
        throw new Exception("no " + typeof(M).Name + " received");
    }
}

// A run of the program as the player starts it: the servers' stand-in with a script (the guest login,
// its server list pointing at the stand-in's game server, a new character sent with its friends, tasks
// and sign-in as the game server sends them; `tcp` adds replies), the HTTP proxy pointed at it, and
// GameManager's object in an empty scene.
class GameRun : IDisposable
{
    public StubServer.StubServers servers;

    public GameRun(string tcp)
    {
        TestSupport.reset();
        StubServer.Script script = StubServer.Script.Parse(@"{ ""httpPort"": 0, ""tcpPort"": 0, ""udpPort"": 0, ""http"": {
            ""/ResServer/download?file=Check/StreamingAssets/version.txt"": ""0.1.1"",
            ""/ResServer/download?file=Check/StreamingAssets/files.txt"": ""{\""fileList\"":[]}"",
            ""/LoginServer/login"": { ""state"": -2 } },
          ""tcp"": { ""ReqLogin"": [ { ""type"": ""ResNeedCreateRole"" } ],
            ""ReqCreateRole"": [ { ""type"": ""ResFriendInfo"" }, { ""type"": ""ResAllTaskInfo"" }, { ""type"": ""ResSignInfo"" },
              { ""type"": ""ResPlayerInfo"", ""fields"": { ""roleId"": 7, ""userId"": ""u1"", ""name"": ""Bubble"",
              ""level"": 10, ""gold"": 5000, ""diamond"": 200, ""headId"": 1, ""serverId"": 1, ""serverName"": ""S1"", ""guideOver"": true, ""create"": true } } ]"
            + (tcp == null ? "" : ", " + tcp) + " } }");
        servers = new StubServer.StubServers(script);
        servers.Start();
        script.Http["/LoginServer/guestLogin"] = "{ \"state\": 0, \"token\": \"t1\", \"userID\": \"u1\", \"servers\": [ { \"id\": 1, \"name\": \"S1\", \"ip\": \"127.0.0.1:"
            + servers.TcpPort + "\", \"serviceState\": 4 }, { \"id\": 2, \"name\": \"S2\", \"ip\": \"127.0.0.1:" + servers.TcpPort + "\", \"serviceState\": 1 } ] }";
        TestProxy.Address = new Uri("http://127.0.0.1:" + servers.HttpPort + "/");
        new GameObject("GameManager").AddComponent<GameManager>();
    }

    public void toLoginScreen()
    {
        TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen(WinNames.WindowLogin), 10000);
    }

    // Guest login on the chosen server, a character named Bubble, the main screen.
    public void toMainScreen()
    {
        toLoginScreen();
        click("WindowLoginScreen/ins_LoginBtnGroup/btnGuest");
        TestSupport.pumpUntil(() => ServiceListManager.Singleton.serviceList != null && ServiceListManager.Singleton.serviceList.Count > 0);
        click("WindowLoginScreen/ins_EnterGame/btnEnter");
        TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen(WinNames.WindowCreateCharacter));
        popup("WindowCreateCharacter/inputName").GetComponent<InputField>().text = "Bubble";
        click("WindowCreateCharacter/btnSure");
        TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen(WinNames.WindowMainScrene));
    }

    // The object at `path` under the popup layer.
    public Transform popup(string path)
    {
        return WindowManager.Singleton.getPanel(UILayer.Popup).Find(path);
    }

    public void click(string path)
    {
        popup(path).GetComponent<Button>().onClick.Invoke();
    }

    public void Dispose()
    {
        NetworkManager.Singleton.close();
        servers.Dispose();
        TestProxy.Address = null;
    }
}
