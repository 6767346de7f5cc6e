using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Data.Pool
{
    /// <summary>
    /// Asset bundles by file name ("name.unity3d"), loaded from the data folder (GameConfig.DataPath),
    /// where the game's files are extracted, once and shared until unloaded.
    /// </summary>
    public static class ResourceBundlePool
    {
        static Dictionary<string, AssetBundle> mBundles = new Dictionary<string, AssetBundle>();

        public static void Init()
        {
            mBundles.Clear();
        }

        /// <summary>
        /// name without extension; null (and an error) when the file is missing.
        /// </summary>
        public static AssetBundle LoadSingleAssetBundle(string name)
        {
            string file = name + AppConst.ExtName;
            AssetBundle ab;
            if (mBundles.TryGetValue(file, out ab) && ab != null)
                return ab;
            string path = GameConfig.DataPath + file;
            if (!File.Exists(path))
            {
                Logger.err("missing asset bundle: " + path);
                return null;
            }
            ab = AssetBundle.LoadFromFile(path);
            if (ab != null)
                mBundles[file] = ab;
            return ab;
        }

        public static void UnloadBundle(string file, AssetBundle ab)
        {
            mBundles.Remove(file);
            if (ab != null)
                ab.Unload(false);
        }
    }
}
