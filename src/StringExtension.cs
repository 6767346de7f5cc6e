using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// String helpers of the game.
/// </summary>
public static class StringExtension
{
    static Regex EmojiCode = new Regex(@"<([^<>/\s]+)/>");

    public static bool isNullOrEmpty(this string s)
    {
        return string.IsNullOrEmpty(s);
    }

    public static string[] split(this string s, char separator)
    {
        return s.Split(separator);
    }

    /// <summary>"1.2.3" -> {1,2,3}; an empty part or a part that is not a number reads as 0.</summary>
    public static int[] toIntArray(this string s, char separator)
    {
        string[] parts = s.Split(separator);
        int[] result = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
            int.TryParse(parts[i].Trim(), out result[i]);
        return result;
    }

    /// <summary>Like toIntArray, but empty parts (such as after a trailing separator) are left out.</summary>
    public static int[] splitToIntArray(this string s, char separator)
    {
        List<int> result = new List<int>();
        if (string.IsNullOrEmpty(s)) return result.ToArray();
        foreach (string part in s.Split(separator))
        {
            int v;
            if (part.Trim().Length > 0 && int.TryParse(part.Trim(), out v))
                result.Add(v);
        }
        return result.ToArray();
    }

    /// <summary>
    /// Turns the emoji codes "&lt;id/&gt;" that the emoji picker puts into a text into the quad
    /// tags the inline-sprite text (InlieText) draws, at the given size.
    /// </summary>
    public static string EmojijointRegex(this string s, int size)
    {
        if (string.IsNullOrEmpty(s)) return s;
        return EmojiCode.Replace(s, m => "<quad name=" + m.Groups[1].Value + " size=" + size + " width=1 />");
    }

    /// <summary>
    /// Estimated size of the text as the Text would lay it out within extents.x: a full-width
    /// character takes fontSize, any other half of it; lines wrap at extents.x.
    /// </summary>
    public static Vector2 PrecomputationStringWidthAndHeight(this string s, Text text, Vector2 extents)
    {
        int fontSize = text != null && text.fontSize > 0 ? text.fontSize : 14;
        float spacing = text != null && text.lineSpacing > 0 ? text.lineSpacing : 1f;
        float maxWidth = extents.x > 0 ? extents.x : float.MaxValue;
        float lineWidth = 0, widest = 0;
        int lines = 1;
        foreach (char c in s == null ? "" : s)
        {
            if (c == '\n')
            {
                lines++;
                lineWidth = 0;
                continue;
            }
            float w = c < 0x2E80 ? fontSize * 0.5f : fontSize;
            if (lineWidth + w > maxWidth && lineWidth > 0)
            {
                lines++;
                lineWidth = 0;
            }
            lineWidth += w;
            widest = Math.Max(widest, lineWidth);
        }
        return new Vector2(widest, lines * fontSize * spacing);
    }
}
