using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Message;
using UnityEngine;
using Xunit;
using ZXing;

public class ProtocolAndPluginTests
{
    [Fact]
    public void DeserializeFillsMissingRequiredMembers()
    {
        ResChangePlayerName named = new RMessage((int)ResChangePlayerName.MsgID.eMsgID, new byte[0]).deserialize<ResChangePlayerName>();
        Assert.Equal("", named.name);
        ResTeamInvite invite = new RMessage((int)ResTeamInvite.MsgID.eMsgID, new byte[0]).deserialize<ResTeamInvite>();
        Assert.NotNull(invite.inviter);
    }

    [Fact]
    public void GZipRoundTripsMoreThanOneReadChunk()
    {
        byte[] data = Encoding.UTF8.GetBytes(new string('a', 6000) + "end");
        byte[] zipped = GZip.zip(data);
        Assert.True(zipped.Length < data.Length);
        Assert.Equal(data, GZip.unzip(zipped));
    }

    [Fact]
    public void QrCodeTextureDecodesToItsText()
    {
        Texture2D tex = QrCode.CreateQrCode("http://127.0.0.1/invite?id=42", 256, 256);
        BarcodeReader reader = new BarcodeReader();
        reader.TryInverted = true;
        reader.AutoRotate = true;
        Result res = reader.Decode(tex.GetPixels32(), tex.width, tex.height);
        Assert.Equal("http://127.0.0.1/invite?id=42", res.Text);
    }

    [Fact]
    public void RandNameJoinsSurnameWithBoyOrGirlName()
    {
        string[] sur = { "李", "王", "张", "刘", "陈" };
        string[] boys = { "伟", "强", "磊", "军", "洋" };
        string[] girls = { "芳", "娜", "敏", "静", "丽" };
        for (int i = 0; i < 20; i++)
        {
            string b = RandName.Singleton.GetRandomBoyName(), g = RandName.Singleton.GetRandomGirlName();
            Assert.True(sur.Contains(b.Substring(0, 1)) && boys.Contains(b.Substring(1)), b);
            Assert.True(sur.Contains(g.Substring(0, 1)) && girls.Contains(g.Substring(1)), g);
        }
    }

    // UDPConnect binds the server's port number locally, so a peer on the same host cannot bind it:
    // the peer sits on 127.0.0.2 and, once Start has bound the socket, the client's own server address
    // is pointed at the peer's port.
    static UdpClient ConnectUdp(out IPEndPoint client)
    {
        EngineLoop.Reset();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 0));
        int port;
        using (UdpClient free = new UdpClient(0)) port = ((IPEndPoint)free.Client.LocalEndPoint).Port;
        UDPConnect.Singleton.Init("127.0.0.2", port);
        EngineLoop.Frame();
        object address = typeof(UDPConnect).GetField("serverIpAddress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UDPConnect.Singleton);
        ((UDPNet.UdpIpAddress)address).UpdatePort(((IPEndPoint)peer.Client.LocalEndPoint).Port);

        int handshakes = 0;
        client = null;
        Assert.NotNull(Await(peer, ref client, p => IsInts(p, -1) && ++handshakes == 2, true));
        Assert.False(UDPConnect.Singleton.connectSuccess);
        peer.Send(Ints(-1, 0), 8, client);
        Assert.NotNull(Await(peer, ref client, p => IsInts(p, -3), true));
        Assert.True(UDPConnect.Singleton.connectSuccess);
        return peer;
    }

    [Fact]
    public void UdpDeliversDataInSequenceOnceAndAcksEveryPacket()
    {
        IPEndPoint client;
        UdpClient peer = ConnectUdp(out client);
        try
        {
            List<int> got = new List<int>();
            CrossThreadQueue.Singleton.addHandlerOnThread(7001, m => { lock (got) got.Add(m.Content[0]); });
            // Each packet waits for its ack, as the client's 1 KB receive buffer drops bursts; at 0 the
            // test waits for 1..3 to be delivered, so that the repeated 2 is an old packet.
            foreach (int seq in new[] { 2, 3, 1, 0, 2 })
            {
                Stopwatch sw = Stopwatch.StartNew();
                while (seq == 0 && sw.ElapsedMilliseconds < 3000 && got.Count < 3) Thread.Sleep(2);
                if (seq == 0) continue;
                peer.Send(Data(seq), 9, client);
                Assert.NotNull(Await(peer, ref client, p => IsInts(p, -4, seq), false));
            }
            Thread.Sleep(100);
            lock (got) Assert.Equal(new[] { 1, 2, 3 }, got);
        }
        finally
        {
            EngineLoop.Reset();
            peer.Close();
        }
    }

    [Fact]
    public void UdpResendsUntilAckedAndOnRequest()
    {
        IPEndPoint client;
        UdpClient peer = ConnectUdp(out client);
        try
        {
            UDPConnect.Singleton.sendMessage(new ReqTeamInvite { roleId = 5 });
            byte[] first = Await(peer, ref client, p => p.Length > 16 && ReadInt(p, 0) == 1, false);
            Assert.Equal((int)ReqTeamInvite.MsgID.eMsgID, ReadInt(first, 12));
            Assert.Equal(5, ProtoBuf.Serializer.Deserialize<ReqTeamInvite>(new MemoryStream(first, 16, first.Length - 16)).roleId);
            Assert.NotNull(Await(peer, ref client, p => p.SequenceEqual(first), false)); // unacked: resent

            peer.Send(Ints(-4, 1), 8, client); // acked: resends stop
            Await(peer, ref client, p => false, false, 200);
            Assert.Null(Await(peer, ref client, p => p.SequenceEqual(first), false, 400));

            peer.Send(Ints(-2, 1), 8, client); // the server asks for it again
            Assert.NotNull(Await(peer, ref client, p => p.SequenceEqual(first), false));
        }
        finally
        {
            EngineLoop.Reset();
            peer.Close();
        }
    }

    [Fact]
    public void UdpRequestToServersStandInIsAnsweredAndDelivered()
    {
        EngineLoop.Reset();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        StubServer.Script script = StubServer.Script.Parse(@"{ ""httpPort"": 0, ""tcpPort"": 0, ""udpPort"": 0, ""udp"": {
            ""ReqTeamInvite"": [ { ""type"": ""ResMove"", ""fields"": { ""roleId"": 9 } } ] } }");
        using (StubServer.StubServers servers = new StubServer.StubServers(script))
        {
            servers.Start();
            long got = 0;
            CrossThreadQueue.Singleton.addHandlerOnThread((int)ResMove.MsgID.eMsgID,
                m => Interlocked.Exchange(ref got, ProtoBuf.Serializer.Deserialize<ResMove>(new MemoryStream(m.Content)).roleId));
            try
            {
                // As in ConnectUdp: the client binds a free port of its own, then aims at the stand-in's.
                int port;
                using (UdpClient free = new UdpClient(0)) port = ((IPEndPoint)free.Client.LocalEndPoint).Port;
                UDPConnect.Singleton.Init("127.0.0.1", port);
                EngineLoop.Frame();
                object address = typeof(UDPConnect).GetField("serverIpAddress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UDPConnect.Singleton);
                ((UDPNet.UdpIpAddress)address).UpdatePort(servers.UdpPort);
                Stopwatch sw = Stopwatch.StartNew();
                while (!UDPConnect.Singleton.connectSuccess && sw.ElapsedMilliseconds < 3000) { EngineLoop.Frame(); Thread.Sleep(5); }
                Assert.True(UDPConnect.Singleton.connectSuccess);
                UDPConnect.Singleton.sendMessage(new ReqTeamInvite { roleId = 5 });
                while (Interlocked.Read(ref got) == 0 && sw.ElapsedMilliseconds < 6000) { EngineLoop.Frame(); Thread.Sleep(5); }
                Assert.Equal(9, Interlocked.Read(ref got));
            }
            finally
            {
                EngineLoop.Reset();
            }
        }
    }

    static byte[] Await(UdpClient peer, ref IPEndPoint client, Func<byte[], bool> match, bool frames, int ms = 3000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < ms)
        {
            if (frames) EngineLoop.Frame();
            while (peer.Available > 0)
            {
                byte[] p = peer.Receive(ref client);
                if (match(p)) return p;
            }
            Thread.Sleep(2);
        }
        return null;
    }

    static byte[] Ints(params int[] values)
    {
        return values.SelectMany(v => BitConverter.GetBytes(IPAddress.HostToNetworkOrder(v))).ToArray();
    }

    static byte[] Data(int seq)
    {
        return Ints(seq, 7001).Concat(new[] { (byte)seq }).ToArray();
    }

    static int ReadInt(byte[] p, int at)
    {
        return p.Length < at + 4 ? 0 : IPAddress.NetworkToHostOrder(BitConverter.ToInt32(p, at));
    }

    static bool IsInts(byte[] p, params int[] values)
    {
        return p.SequenceEqual(Ints(values));
    }
}
