/*
 * Shows GameManager's IsDebugMode as text when opened; the close button is the only control.
 */
using UnityEngine.UI;

/// <summary>
/// Debug screen: shows whether the game runs in debug mode (GameManager.IsDebugMode).
/// </summary>
public class WindowDebug : BaseUIWindow
{
    Text mTxtDebugMode;
    Button mBtnClose;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtDebugMode = getComponent<Text>(0);
        mBtnClose = getComponent<Button>(1);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtDebugMode = null;
        mBtnClose = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
    }

    protected override void onShow()
    {
        base.onShow();
        // The bool is joined to the string, so the text reads e.g. "IsDebugMode: True".
        setText(mTxtDebugMode, "IsDebugMode: " + SingletonBehaviour<GameManager>.Singleton.IsDebugMode);
    }
}
