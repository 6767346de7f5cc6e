using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI list: setDatas takes the cells to show, display copies each cell's template under content
/// (this object when unset) and starts its code, dropping the cells shown before.
/// </summary>
public class SampleContainer : MonoBehaviour
{
    public Transform content;
    public ScrollRect scrollRect;

    List<SampleCell> mDatas = new List<SampleCell>();
    List<SampleUICell> mCells = new List<SampleUICell>();

    public void setDatas(List<SampleCell> datas)
    {
        mDatas = datas != null ? datas : new List<SampleCell>();
    }

    public void display()
    {
        clearCells();
        Transform parent = content != null ? content : transform;
        foreach (SampleCell data in mDatas)
            mCells.Add(data.build(parent));
    }

    /// <summary>
    /// Scrolls so that the cell at index is in view (0 = first, last = end of the list).
    /// </summary>
    public void goToIndex(int index)
    {
        if (scrollRect == null || mDatas.Count < 2)
            return;
        float t = Mathf.Clamp01((float)index / (mDatas.Count - 1));
        if (scrollRect.vertical)
            scrollRect.verticalNormalizedPosition = 1f - t;
        else
            scrollRect.horizontalNormalizedPosition = t;
    }

    void clearCells()
    {
        foreach (SampleUICell cell in mCells)
            cell.destroy();
        mCells.Clear();
    }

    void OnDestroy()
    {
        clearCells();
    }
}
