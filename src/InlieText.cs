using UnityEngine.UI;

/// <summary>
/// A Text that shows inline emoji sprites (drawn by a SpriteGraphic child); here it is a Text.
/// </summary>
public class InlieText : Text
{
}
