/*
 * Collects one line of text with two buttons whose labels are configurable. onShow reads the
 * callbacks and button labels from the Hashtable parameter and empties the input. Either click
 * runs its callback, if there is one, and then closes the window.
 */
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Asks for a text (PublicWindowManager.openInputWindow): the right button hands the typed text
/// to "YES" and closes, the left one calls "NO" and closes.
/// </summary>
public class WindowInputAction : BaseUIWindow
{
    InputField mInput;
    Button mBtnLeft;
    Text mTxtBtnLeft;
    Button mBtnRight;
    Text mTxtBtnRight;

    UnityAction<string> yesAction;
    UnityAction noAction;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mInput = getComponent<InputField>(0);
        mBtnLeft = getComponent<Button>(1);
        mTxtBtnLeft = getComponent<Text>(2);
        mBtnRight = getComponent<Button>(3);
        mTxtBtnRight = getComponent<Text>(4);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mInput = null;
        mBtnLeft = null;
        mTxtBtnLeft = null;
        mBtnRight = null;
        mTxtBtnRight = null;
        yesAction = null;
        noAction = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnLeft, onBtnLeftClick);
        addButtonListener(mBtnRight, onBtnRightClick);
    }

    protected override void onShow()
    {
        base.onShow();
        Hashtable hash = mWinParam as Hashtable;
        // Without a Hashtable, the labels, the input text and both callbacks are left as they
        // were.
        if (hash == null)
            return;
        // A "YES" entry that is missing or is not a UnityAction<string> leaves yesAction null, so
        // the right button only closes the window.
        yesAction = hash["YES"] as UnityAction<string>;
        noAction = hash.HashToCallBack("NO");
        setText(mTxtBtnLeft, hash.HashToString("leftBtnTxt"));
        setText(mTxtBtnRight, hash.HashToString("rightBtnTxt"));
        mInput.text = string.Empty;
    }

    void onBtnLeftClick()
    {
        if (noAction != null)
            noAction.Invoke();
        onClose();
    }

    void onBtnRightClick()
    {
        // The callback gets the text exactly as typed, so an untouched field passes an empty
        // string.
        string text = mInput.text;
        if (yesAction != null)
            yesAction.Invoke(text);
        onClose();
    }
}
