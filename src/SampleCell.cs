using System;
using UnityEngine;

/// <summary>
/// One entry of a SampleContainer: the template object to copy, the cell class that runs the copy,
/// an optional cell size and the data handed to the cell (SampleUICell.mDatas).
/// </summary>
public class SampleCell
{
    public GameObject mTemplate;
    public BaseWindow mWindow;
    public Vector2? mSize;
    public object[] mDatas;
    Func<SampleUICell> mMaker;
    SampleUICell mCellUI;

    public static SampleCell create<T>(GameObject template, BaseWindow window, Vector2? size, params object[] datas) where T : SampleUICell, new()
    {
        SampleCell cell = new SampleCell();
        cell.mTemplate = template;
        cell.mWindow = window;
        cell.mSize = size;
        cell.mDatas = datas;
        cell.mMaker = delegate { return new T(); };
        return cell;
    }

    /// <summary>
    /// Copies the template under parent and starts its cell code: addListeners, then onShow.
    /// </summary>
    public SampleUICell build(Transform parent)
    {
        GameObject go = UnityEngine.Object.Instantiate(mTemplate);
        go.name = mTemplate.name;
        go.transform.SetParent(parent, false);
        go.SetActive(true);
        if (mSize.HasValue)
        {
            RectTransform rt = go.transform as RectTransform;
            if (rt != null)
                rt.sizeDelta = mSize.Value;
        }
        SampleUICell ui = mMaker();
        mCellUI = ui;
        ui.attach(go.GetComponent<UIInterface>(), mWindow, mDatas);
        return ui;
    }

    /// <summary>
    /// The cell code last built from this data, as T; null before it is shown.
    /// </summary>
    public T GetCellUI<T>() where T : SampleUICell
    {
        return mCellUI as T;
    }
}
