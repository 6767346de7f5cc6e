using UnityEngine;

/// <summary>
/// Draws the inline emoji sprites of an InlieText; toggling enabled makes it redraw.
/// </summary>
public class SpriteGraphic : MonoBehaviour
{
}
