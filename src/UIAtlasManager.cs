using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprites by name ("atlas;sprite" or "sprite"). Atlases are not shipped: each name gets a blank
/// placeholder sprite carrying the sprite's name, made once and kept until Clear.
/// </summary>
public class UIAtlasManager : SingletonTemplate<UIAtlasManager>
{
    Dictionary<string, Sprite> mSprites = new Dictionary<string, Sprite>();

    public Sprite GetSprite(string fullName)
    {
        Sprite sprite;
        if (mSprites.TryGetValue(fullName, out sprite) && sprite != null)
            return sprite;
        int split = fullName.IndexOf(';');
        sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        sprite.name = split < 0 ? fullName : fullName.Substring(split + 1);
        mSprites[fullName] = sprite;
        return sprite;
    }

    public void Clear()
    {
        mSprites.Clear();
    }
}
