using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The models shown in one preview image (PreviewManager), one per part type, under a root kept
/// away from the scene.
/// </summary>
public class ModePreview
{
    public GameObject mRoot;
    Dictionary<PreviewManager.Type, GameObject> mModels = new Dictionary<PreviewManager.Type, GameObject>();

    public ModePreview(string name)
    {
        mRoot = new GameObject("ModePreview_" + name);
    }

    public GameObject GetModel(PreviewManager.Type type)
    {
        GameObject go;
        mModels.TryGetValue(type, out go);
        return go;
    }

    public void SetModel(PreviewManager.Type type, GameObject model)
    {
        RemoveModel(type);
        mModels[type] = model;
        model.transform.SetParent(mRoot.transform, false);
    }

    public void RemoveModel(PreviewManager.Type type)
    {
        GameObject go = GetModel(type);
        if (go != null)
            Object.Destroy(go);
        mModels.Remove(type);
    }

    public void Destroy()
    {
        Object.Destroy(mRoot);
        mModels.Clear();
    }
}
