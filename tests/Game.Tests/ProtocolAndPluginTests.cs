using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Message;
using UnityEngine;
using Xunit;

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

    // UDPConnect on a loopback port, the server's data packets ([seq][msgId], msgId = seq here) sent from another
    // port of 127.0.0.1: seq 200 fills the 200 slots, so seq 199 gives up slot 0 (seq 1); seq 198 comes while the
    // 2 s old gaps in front are being dropped. All three reach the game, in order.
    [Fact]
    public void UdpPacketsKeepTheirSlotsWhenSlotsAreGivenUp()
    {
        TestSupport.reset();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        List<int> got = new List<int>();
        for (int id = 198; id <= 200; id++)
            CrossThreadQueue.Singleton.addHandlerOnThread(id, m => { lock (got) got.Add(m.MsgId); });
        int port;
        using (UdpClient probe = new UdpClient(0)) port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        new UdpSocket("127.0.0.1", port); // the other UDP client is made for the same server
        UDPConnect udp = UDPConnect.Singleton;
        udp.Init("127.0.0.1", port);
        TestSupport.pumpUntil(() => udp.connectSuccess);
        for (int i = 0; i < 30; i++) EngineLoop.Frame(); // the handshake's reply arms the acks
        using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            System.Action<int> send = seq =>
            {
                byte[] b = new byte[8];
                BitConverter.GetBytes(BigEndian.ToBigEndian(seq)).CopyTo(b, 0);
                BitConverter.GetBytes(BigEndian.ToBigEndian(seq)).CopyTo(b, 4);
                server.Send(b, b.Length, new IPEndPoint(IPAddress.Loopback, port));
                Thread.Sleep(20);
            };
            send(200);
            send(199);
            Thread.Sleep(2500);
            send(198);
            TestSupport.pumpUntil(() => { lock (got) return got.Count == 3; }, 8000);
        }
        UnityEngine.Object.DestroyImmediate(udp);
        Assert.Equal(new[] { 198, 199, 200 }, got.ToArray());
    }
}
