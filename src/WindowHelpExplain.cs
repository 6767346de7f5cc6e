/*
 * Reads two strings from its Hashtable parameter on each show and writes them into the title and
 * content labels. Closing is its only action.
 */
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Help text window (PublicWindowManager.openHelpExplainWin): shows the "title" and "content" it
/// is given.
/// </summary>
public class WindowHelpExplain : BaseUIWindow
{
    Text mTxtTitle;
    Text mTxtContent;
    Button mBtnClose;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtTitle = getComponent<Text>(0);
        mTxtContent = getComponent<Text>(1);
        mBtnClose = getComponent<Button>(2);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtTitle = null;
        mTxtContent = null;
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
        Hashtable hash = mWinParam as Hashtable;
        // Without a Hashtable, both labels keep whatever text they already had.
        if (hash == null)
            return;
        // Each label is filled from its own key.
        setText(mTxtTitle, hash.HashToString("title"));
        setText(mTxtContent, hash.HashToString("content"));
    }
}
