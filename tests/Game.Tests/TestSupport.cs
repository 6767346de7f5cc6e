using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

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

    // A new scene with the message queue, the wait window and every window registered.
    public static WindowManager freshScene()
    {
        EngineLoop.Reset();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        WaitData.Singleton.Init();
        WindowManager.Singleton.Destroy();
        WindowManager.Singleton.initAllWindows();
        return WindowManager.Singleton;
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
