using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A progress bar: Value (0..1) is the fill amount of its fill image.
/// </summary>
public class UGUISilder : MonoBehaviour
{
    public Image fill;
    float mValue;

    public float Value
    {
        get { return mValue; }
        set
        {
            mValue = Mathf.Clamp01(value);
            if (fill != null)
                fill.fillAmount = mValue;
        }
    }
}
