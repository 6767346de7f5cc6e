using UnityEngine;

/// <summary>
/// Transform helpers of the game.
/// </summary>
public static class TransformExt
{
    /// <summary>
    /// Places the transform beside `template` (under the same parent) and resets its local
    /// position, rotation and scale; with setLayer the transform and all below it take the
    /// template's layer (for models shown in the UI).
    /// </summary>
    public static void setParentReset(this Transform trans, Transform template, bool setLayer = false)
    {
        trans.SetParent(template.parent, false);
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
        if (setLayer)
            applyLayer(trans, template.gameObject.layer);
    }

    /// <summary>Sets the x scale (1 normal, -1 mirrored).</summary>
    public static void scaleX(this Transform trans, float x)
    {
        Vector3 s = trans.localScale;
        s.x = x;
        trans.localScale = s;
    }

    static void applyLayer(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
            applyLayer(trans.GetChild(i), layer);
    }
}
