using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sizes a text's box to its content up to limitSize (used to measure chat lines); horizontalFit
/// says how the width follows the content.
/// </summary>
public class AutoContentSize : MonoBehaviour
{
    public Vector2 limitSize;
    public ContentSizeFitter.FitMode horizontalFit;
}
