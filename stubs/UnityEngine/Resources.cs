// Stand-ins for UnityEngine.Resources and TextAsset: load by name from the Resources folder beside the build
// output (or $UNITY_RESOURCES): "<path>.prefab" is a prefab (JSON), any other "<path>.<ext>" a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes, string name) { m_bytes = bytes; this.name = name; }
        public byte[] bytes { get { return m_bytes; } }
        public string text
        {
            get
            {
                int bom = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, bom, m_bytes.Length - bom);
            }
        }
        public override string ToString() { return text; }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset { get { return m_asset; } }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

        internal static string Root
        {
            get
            {
                string r = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
                return string.IsNullOrEmpty(r) ? Path.Combine(AppContext.BaseDirectory, "Resources") : r;
            }
        }

        // The file "<Root>/<path>.<ext>" (any extension when ext is null, .prefab excluded then), matched without regard to case.
        internal static string FindFile(string path, string ext)
        {
            string dir = Root;
            string[] parts = path.Replace('\\', '/').Trim('/').Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                string d = Path.Combine(dir, parts[i]);
                if (!Directory.Exists(d))
                {
                    d = null;
                    if (Directory.Exists(dir))
                        foreach (string c in Directory.GetDirectories(dir))
                            if (string.Equals(Path.GetFileName(c), parts[i], StringComparison.OrdinalIgnoreCase)) { d = c; break; }
                    if (d == null) return null;
                }
                dir = d;
            }
            if (!Directory.Exists(dir)) return null;
            string leaf = parts[parts.Length - 1];
            if (ext != null && File.Exists(Path.Combine(dir, leaf + ext))) return Path.Combine(dir, leaf + ext);
            string[] files = Directory.GetFiles(dir, "*.*");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
            {
                string e = Path.GetExtension(f);
                if (!string.Equals(Path.GetFileNameWithoutExtension(f), leaf, StringComparison.OrdinalIgnoreCase)) continue;
                if (ext != null ? string.Equals(e, ext, StringComparison.OrdinalIgnoreCase) : e != ".prefab" && e != ".meta") return f;
            }
            return null;
        }

        // The prefab template at path (cached), or null.
        internal static GameObject LoadPrefab(string path)
        {
            GameObject go;
            if (s_prefabs.TryGetValue(path, out go) && go) return go;
            string file = FindFile(path, ".prefab");
            if (file == null) return null;
            go = Prefab.Load(file);
            s_prefabs[path] = go;
            return go;
        }

        // An asset named by a prefab field: loaded when it is a prefab or text, else a blank placeholder of that type.
        internal static Object Asset(string path, Type type)
        {
            Object o = Load(path, type);
            if (o || type.IsAbstract || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return o;
            return Placeholder(type, path);
        }
        static Object Placeholder(Type type, string path)
        {
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = Path.GetFileName(path);
            return o;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance;
            if (t.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(t))
            {
                GameObject go = LoadPrefab(path);
                if (go) return t.IsAssignableFrom(typeof(GameObject)) ? (Object)go : go.GetComponent(t);
            }
            string file = FindFile(path, null);
            if (file == null) return null;
            // Any file found comes back as a TextAsset of its raw bytes when the requested type
            // admits one, as Object does, so an image loads as text here, whereas Unity returns
            // each file as its own imported asset type.
            if (t.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file));
            if (t.IsAbstract || typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject)) return null;
            return Placeholder(t, path);   // a sprite, texture, clip... file: a blank one named after it
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        /// <summary>
        /// Loads at once and returns a request that is already done, whereas Unity loads in the
        /// background and the request completes later.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            r.m_asset = Load(path, type);
            r.SetDone();
            return r;
        }

        // Forgets cached prefab templates, so that the next Load reads the files again.
        public static AsyncOperation UnloadUnusedAssets()
        {
            s_prefabs.Clear();
            AsyncOperation op = new AsyncOperation();
            op.SetDone();
            return op;
        }
    }
}
