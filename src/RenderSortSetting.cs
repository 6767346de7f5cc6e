/*
 * Raises the sorting order of the listed renderers and canvases by 20 and can restore them later.
 * The first SetSorting records each original order in a dictionary, and later calls reapply
 * original plus 20 from that record, so repeated calls do not stack. ResetSorting writes the
 * recorded originals back and does nothing before the first SetSorting.
 */
using System.Collections.Generic;
using UnityEngine;
//层级设置，物体会显示到ui最前面，隐下面
public class RenderSortSetting : MonoBehaviour 
{

    public Renderer[] renders;
    public Canvas[] canvas;

    Dictionary<Renderer, int> renderMap;
    Dictionary<Canvas, int> canvasMap;

    public void SetSorting()
    {
        if (renderMap == null)
        {
            renderMap = new Dictionary<Renderer, int>();
            // Only entries present on the first call are recorded, and a repeated entry makes
            // Dictionary.Add throw.
            foreach (var r in renders)
            {
                renderMap.Add(r, r.sortingOrder);
                r.sortingOrder += 20;
            }
        }
        else
        {
            foreach (var pair in renderMap)
            {
                pair.Key.sortingOrder = pair.Value + 20;
            }
        }

        if (canvasMap == null)
        {
            canvasMap = new Dictionary<Canvas, int>();
            foreach (var r in canvas)
            {
                canvasMap.Add(r, r.sortingOrder);
                r.sortingOrder += 20;
            }
        }
        else
        {
            foreach (var pair in canvasMap)
            {
                pair.Key.sortingOrder = pair.Value + 20;
            }
        }
    }

    public void ResetSorting()
    {
        if (renderMap != null)
        {
            foreach (var pair in renderMap)
            {
                pair.Key.sortingOrder = pair.Value;
            }
        }
        if (canvasMap != null)
        {
            foreach (var pair in canvasMap)
            {
                pair.Key.sortingOrder = pair.Value;
            }
        }
    }
}
