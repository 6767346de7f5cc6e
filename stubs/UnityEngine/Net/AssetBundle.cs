// Stand-in for UnityEngine.AssetBundle: no bundle files here; a bundle is a name, and its assets are read from the
// Resources folder, first as "<bundle>/<asset>", then as "<asset>".
using System;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path) { AssetBundle b = new AssetBundle(); b.name = Path.GetFileNameWithoutExtension(path) ?? string.Empty; return b; }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        Object LoadAsset(string name, Type type)
        {
            Object o = null;
            if (!string.IsNullOrEmpty(this.name)) o = Resources.Load(this.name + "/" + name, type);
            return o != null ? o : Resources.Load(name, type);
        }

        public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }
    }
}
