// Stand-in for the game's servers: HTTP login server, TCP game server, UDP battle server, all on
// 127.0.0.1, answering from a JSON script given at start.
//
// Script: {
//   "httpPort": 8090, "tcpPort": 8091, "udpPort": 8092,
//   "http": { "/LoginServer/guestLogin": { ...JSON body sent back... } },
//   "onConnect": [ { "type": "ResFunctionSwitch", "fields": { ... } } ],
//   "tcp": { "ReqLogin": [ { "type": "ResPlayerInfo", "fields": { ... } } ] },
//   "udp": { "ReqMove": [ ... same shape ... ] }
// }
// Request keys are a message class name or its eMsgID (a tcp key "ReqName field=value" answers only
// that value); "type" is a Message.* class name; "fields"
// is that class's members, read by System.Text.Json and sent with protobuf-net.
using System;
using System.Threading;

namespace StubServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Server <script.json>");
                return 2;
            }
            Script script = Script.Load(args[0]);
            using (StubServers servers = new StubServers(script))
            {
                servers.Start();
                Console.WriteLine("listening http " + servers.HttpPort + " tcp " + servers.TcpPort + " udp " + servers.UdpPort);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
