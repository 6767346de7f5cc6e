using UnityEngine;

/// <summary>
/// Keeps the render resolution down on high-resolution devices: the shorter side is capped at
/// MaxShortSide, keeping the aspect. The device's own size is taken the first time, so calling it
/// again (on every resume) gives the same result.
/// </summary>
public static class DeviceDetector
{
    const int MaxShortSide = 720;
    static int nativeWidth;
    static int nativeHeight;

    public static void resetResolution()
    {
        if (nativeWidth == 0 || nativeHeight == 0)
        {
            nativeWidth = Screen.width;
            nativeHeight = Screen.height;
        }
        int shortSide = Mathf.Min(nativeWidth, nativeHeight);
        if (shortSide <= MaxShortSide || shortSide <= 0)
        {
            Screen.width = nativeWidth;
            Screen.height = nativeHeight;
            return;
        }
        float scale = (float)MaxShortSide / shortSide;
        Screen.width = Mathf.RoundToInt(nativeWidth * scale);
        Screen.height = Mathf.RoundToInt(nativeHeight * scale);
    }
}
