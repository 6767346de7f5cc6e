// Part of the stand-in for the game's servers (see Program.cs): the script it answers from, read from JSON, with
// replies built from the game's own message classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using ProtoBuf;

namespace StubServer
{
    /// <summary>A reply: a message class of the game and its field values.</summary>
    public class Reply
    {
        public int MsgId;
        public byte[] Content;
    }

    public class Script
    {
        public int HttpPort = 8090;
        public int TcpPort = 8091;
        public int UdpPort = 8092;
        public Dictionary<string, string> Http = new Dictionary<string, string>();
        public List<Reply> OnConnect = new List<Reply>();
        public Dictionary<int, List<Reply>> Tcp = new Dictionary<int, List<Reply>>();
        public Dictionary<int, List<Reply>> Udp = new Dictionary<int, List<Reply>>();
        // Keys "ReqName field=value": replies sent instead only when the request's field has that value.
        public Dictionary<int, List<Tuple<Type, string, string, List<Reply>>>> TcpWhen = new Dictionary<int, List<Tuple<Type, string, string, List<Reply>>>>();

        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            PreferredObjectCreationHandling = System.Text.Json.Serialization.JsonObjectCreationHandling.Populate,
            IncludeFields = false,
        };

        public static Script Load(string path)
        {
            return Parse(File.ReadAllText(path));
        }

        public static Script Parse(string json)
        {
            JsonObject root = JsonNode.Parse(json).AsObject();
            Script s = new Script();
            if (root["httpPort"] != null) s.HttpPort = (int)root["httpPort"];
            if (root["tcpPort"] != null) s.TcpPort = (int)root["tcpPort"];
            if (root["udpPort"] != null) s.UdpPort = (int)root["udpPort"];
            if (root["http"] is JsonObject http)
            {
                // A JSON string is sent as its text (a version number, a file list); anything else as JSON.
                foreach (var kv in http) s.Http[kv.Key] = kv.Value is JsonValue v && v.TryGetValue(out string text) ? text : kv.Value.ToJsonString();
            }
            if (root["onConnect"] is JsonArray oc) s.OnConnect = Replies(oc);
            ReadMap(root["tcp"] as JsonObject, s.Tcp, s.TcpWhen);
            ReadMap(root["udp"] as JsonObject, s.Udp);
            return s;
        }

        private static void ReadMap(JsonObject obj, Dictionary<int, List<Reply>> map, Dictionary<int, List<Tuple<Type, string, string, List<Reply>>>> when = null)
        {
            if (obj == null) return;
            foreach (var kv in obj)
            {
                string[] cond = kv.Key.Split(' ', '=');
                if (when != null && cond.Length == 3)
                {
                    Type t = FindType(cond[0]);
                    if (!when.ContainsKey(MsgId(t))) when[MsgId(t)] = new List<Tuple<Type, string, string, List<Reply>>>();
                    when[MsgId(t)].Add(Tuple.Create(t, cond[1], cond[2], Replies(kv.Value.AsArray())));
                    continue;
                }
                int id;
                if (!int.TryParse(kv.Key, out id)) id = MsgId(FindType(kv.Key));
                map[id] = Replies(kv.Value.AsArray());
            }
        }

        private static List<Reply> Replies(JsonArray arr)
        {
            List<Reply> list = new List<Reply>();
            foreach (JsonNode n in arr)
            {
                Type t = FindType((string)n["type"]);
                JsonNode fields = n["fields"];
                object msg = fields == null ? Activator.CreateInstance(t) : JsonSerializer.Deserialize(fields, t, Options);
                MemoryStream ms = new MemoryStream();
                Serializer.NonGeneric.Serialize(ms, msg);
                list.Add(new Reply { MsgId = MsgId(t), Content = ms.ToArray() });
            }
            return list;
        }

        // The replies of the first "field=value" key that the request matches, or null.
        public List<Reply> When(int msgId, byte[] body)
        {
            List<Tuple<Type, string, string, List<Reply>>> list;
            if (!TcpWhen.TryGetValue(msgId, out list)) return null;
            foreach (var c in list)
            {
                object req = Serializer.NonGeneric.Deserialize(c.Item1, new MemoryStream(body));
                if (Convert.ToString(c.Item1.GetProperty(c.Item2).GetValue(req)) == c.Item3) return c.Item4;
            }
            return null;
        }

        public static Type FindType(string name)
        {
            Type t = typeof(SMessage).Assembly.GetType(name.Contains(".") ? name : "Message." + name);
            if (t == null) throw new ArgumentException("no message class " + name);
            return t;
        }

        public static int MsgId(Type t)
        {
            return Convert.ToInt32(t.GetNestedType("MsgID").GetField("eMsgID").GetValue(null));
        }
    }
}
