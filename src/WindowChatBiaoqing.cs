using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Emoji picker, opened with the panel's position (a Vector3) or none: each button of the grid is
/// named after its emoji id, and a click sends that id as ED_type.SelectBiaoQingResp and closes.
/// </summary>
public class WindowChatBiaoqing : BaseUIWindow
{
    Button mBtnBg;
    Transform mObjPanel;
    Transform mObjGrid;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnBg = getComponent<Button>(0);
        mObjPanel = getComponent<Transform>(1);
        mObjGrid = getComponent<Transform>(2);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnBg = null;
        mObjPanel = null;
        mObjGrid = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnBg, onClose);
        for (int i = 0; i < mObjGrid.childCount; i++)
        {
            Transform child = mObjGrid.GetChild(i);
            string id = child.name;
            addButtonListener(child.GetComponent<Button>(), delegate { onSelect(id); });
        }
    }

    protected override void onShow()
    {
        base.onShow();
        if (mWinParam is Vector3)
            mObjPanel.localPosition = (Vector3)mWinParam;
    }

    void onSelect(string id)
    {
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED_type.SelectBiaoQingResp, id);
        onClose();
    }
}
