// Stand-in for the SimpleJSON plug-in (JSON.Parse, JSONNode, JSONClass, JSONArray): parsing is done by System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public abstract class JSONNode
    {
        public virtual JSONNode this[string key] { get { return null; } }
        public virtual string Value { get { return ""; } }

        internal static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONClass c = new JSONClass();
                    foreach (JsonProperty p in e.EnumerateObject()) c.items[p.Name] = From(p.Value);
                    return c;
                case JsonValueKind.Array:
                    JSONArray a = new JSONArray();
                    foreach (JsonElement i in e.EnumerateArray()) a.items.Add(From(i));
                    return a;
                case JsonValueKind.String:
                    return new JSONData(e.GetString());
                default:
                    return new JSONData(e.GetRawText());
            }
        }
    }

    public class JSONClass : JSONNode
    {
        internal readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();
        /// <summary>
        /// A missing key gives a plain null here, so reading .Value on it throws; SimpleJSON
        /// returns a placeholder node for a missing key instead.
        /// </summary>
        public override JSONNode this[string key] { get { JSONNode n; return items.TryGetValue(key, out n) ? n : null; } }
    }

    public class JSONArray : JSONNode
    {
        internal readonly List<JSONNode> items = new List<JSONNode>();
    }

    public class JSONData : JSONNode
    {
        readonly string value;
        public JSONData(string value) { this.value = value; }
        public override string Value { get { return value; } }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            using (JsonDocument doc = JsonDocument.Parse(text, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                return JSONNode.From(doc.RootElement);
        }
    }
}
