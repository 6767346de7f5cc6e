// Stand-in for UnityEngine.AssetBundle: a bundle is a name, and its assets are read from the Resources folder, first
// as "<bundle>/<asset>", then as "<asset>". A bundle file that exists is a text list of the asset names it holds (one
// a line); a listed asset that Resources does not hold is a blank placeholder (a sound, a sprite...).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly HashSet<string> m_Names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static AssetBundle LoadFromFile(string path)
        {
            AssetBundle b = new AssetBundle();
            b.name = Path.GetFileNameWithoutExtension(path) ?? string.Empty;
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path)) if (line.Trim() != "") b.m_Names.Add(line.Trim());
            return b;
        }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        Object LoadAsset(string name, Type type)
        {
            Object o = null;
            if (!string.IsNullOrEmpty(this.name)) o = Resources.Load(this.name + "/" + name, type);
            if (o == null) o = Resources.Load(name, type);
            return o != null || !m_Names.Contains(name) ? o : Resources.Asset(name, type);
        }

        public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }
    }
}
