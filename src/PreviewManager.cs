using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 3D model previews shown in UI RawImages: each RawImage gets a ModePreview holding a model per
/// part type (hero, popo, decoration, wing, decoration background).
/// </summary>
public class PreviewManager : SingletonBehaviourTemp<PreviewManager>
{
    public enum Type
    {
        Hero,
        Popo,
        Decorate,
        Wing,
        DecorateBg,
    }

    Dictionary<RawImage, ModePreview> mViews = new Dictionary<RawImage, ModePreview>();

    /// <summary>
    /// Puts the model into the image's preview in place of the old one of that type; hasPreview
    /// marks a model made for previews, which is shown as it is. Null when the model is missing.
    /// </summary>
    public GameObject SetView(RawImage raw, string modelName, Type type, bool hasPreview = false)
    {
        GameObject model = SingletonTemplate<Res>.Singleton.InstantiateModel(modelName);
        if (model == null)
            return null;
        ModePreview view;
        if (!mViews.TryGetValue(raw, out view))
        {
            view = new ModePreview(raw.name);
            mViews[raw] = view;
        }
        view.SetModel(type, model);
        return model;
    }

    public void RemoveView(RawImage raw)
    {
        ModePreview view;
        if (raw == null || !mViews.TryGetValue(raw, out view))
            return;
        view.Destroy();
        mViews.Remove(raw);
    }

    public void RemoveView(RawImage raw, Type type)
    {
        ModePreview view;
        if (raw != null && mViews.TryGetValue(raw, out view))
            view.RemoveModel(type);
    }

    public ModePreview GetModelView(RawImage raw)
    {
        ModePreview view;
        mViews.TryGetValue(raw, out view);
        return view;
    }
}
