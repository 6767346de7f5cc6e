using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the model and effect prefabs Res has loaded, so each is read once per map;
/// ClearAllAsset forgets them.
/// </summary>
public class ModelAssetManager : SingletonTemplate<ModelAssetManager>
{
    Dictionary<string, GameObject> mAssets = new Dictionary<string, GameObject>();

    public GameObject GetAsset(string path)
    {
        GameObject prefab;
        if (!mAssets.TryGetValue(path, out prefab) || prefab == null)
        {
            prefab = Resources.Load<GameObject>(path);
            if (prefab != null)
                mAssets[path] = prefab;
        }
        return prefab;
    }

    public void ClearAllAsset()
    {
        mAssets.Clear();
    }
}
