/*
 * Shows a confirm dialog configured by a Hashtable parameter. onShow reads the title, the content,
 * the two button labels and the YES and NO callbacks. initData writes the texts and binds the
 * right button to YES and the left button to NO. Each handler runs its action and then closes the
 * window. The mid button is cached but not labelled or bound in this class.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WindowPopup : BaseUIWindow
{
    private Text mTxtTitle;

    private Text mTxtContent;

    private Button mBtnLeft;

    private Text mTxtBtnLeft;

    private Button mBtnRight;

    private Text mTxtBtnRight;

    private Button mBtnMid;

    private Text mTxtBtnMid;

    private Hashtable hashTable;
    private string content;
    private string title;
    private string leftBtnTxt;
    private string rightBtnTxt;
    private  UnityAction yesAction;
    private  UnityAction noAction;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        this.mTxtTitle = this.getComponent<Text>("txtTitle");
        this.mTxtContent = this.getComponent<Text>("txtContent");
        this.mBtnLeft = this.getComponent<Button>("leftBtn");
        this.mTxtBtnLeft = this.getComponent<Text>("leftBtn/text");
        this.mBtnRight = this.getComponent<Button>("rightBtn");
        this.mTxtBtnRight = this.getComponent<Text>("rightBtn/text");
        this.mBtnMid = this.getComponent<Button>("midBtn");
        this.mTxtBtnMid = this.getComponent<Text>("midBtn/text");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        this.mTxtTitle = null;
        this.mTxtContent = null;
        this.mBtnLeft = null;
        this.mTxtBtnLeft = null;
        this.mBtnRight = null;
        this.mTxtBtnRight = null;
        this.mBtnMid = null;
        this.mTxtBtnMid = null;
    }


    protected override void addListeners()
    {
        base.addListeners();
    }


    protected override void onShow()
    {
        base.onShow();
        // Only a Hashtable parameter replaces the stored table.
        if (mWinParam != null && mWinParam is Hashtable)
        {
            hashTable = mWinParam as Hashtable;

        }
        content = hashTable.HashToString("Content");
        title = hashTable.HashToString("Title");
        yesAction = hashTable.HashToCallBack("YES");
        noAction = hashTable.HashToCallBack("NO");
        // The left button's label is read from the "rightBtnTxt" key and the right button's from
        // "leftBtnTxt", so callers have to supply them under those keys.
        leftBtnTxt = hashTable.HashToString("rightBtnTxt");
        rightBtnTxt = hashTable.HashToString("leftBtnTxt");
        initData();
    }

    private void initData()
    {
        setText(mTxtTitle, title);
        setText(mTxtContent,content);
        setText(mTxtBtnLeft, leftBtnTxt);
        setText(mTxtBtnRight, rightBtnTxt);
        // The right button runs the YES callback and then closes; with no callback it only closes
        // the window.
        if (yesAction != null)
            mBtnRight.onClick.AddListener(yesCallBack);
        else
            mBtnRight.onClick.AddListener(onClose);
        // The left button runs the "NO" callback and closes; with none it only closes the window.
        if (noAction != null)
            mBtnLeft.onClick.AddListener(noCallBaclk);
        else 
            mBtnLeft.onClick.AddListener(onClose);

    }

    void yesCallBack()
    {
        // This handler is only bound when yesAction was non-null, so it is set here.
        yesAction.Invoke();
        this.onClose();
    }
    void noCallBaclk()
    {
        noAction.Invoke();
        this.onClose();
    }
    public override void onClose()
    {
        base.onClose();
    }
}
