using UnityEngine.UI;

/// <summary>
/// The game's Image component (an Image that Res.SetImageSprite fills by sprite name).
/// </summary>
public class UIImage : Image
{
}
