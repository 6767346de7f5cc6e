/*
 * Asks the player whether to play the tutorial. No sets guideOver on PlayerInfo, calls
 * codingGameInit with 7.5 and closes. Yes opens WindowGuide on the Guide layer with no parameter,
 * then closes this prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowIsNeedGuide : BaseUIWindow
{
    Button mBtnNo;
    Button mBtnYes;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnNo = this.getComponent<Button>((int)EScriptName.btn_no);
        mBtnYes = this.getComponent<Button>((int)EScriptName.btn_yes);
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mBtnNo = null;
        mBtnYes = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnNo, onBtnNoClick);
        addButtonListener(mBtnYes, onBtnYesClick);
    }

    protected override void onShow()
    {
        base.onShow();
    }

    void onBtnNoClick()
    {
        // Unlike the end of WindowGuide, this path sends no quit request to the server.
        SingletonTemplate<PlayerInfo>.Singleton.guideOver = true;
        SingletonTemplate<PopoTDMrg>.Singleton.codingGameInit(7.5f);
        onClose();
    }

    void onBtnYesClick()
    {
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowGuide, null, UILayout.Center, UILayer.Guide);
        onClose();
    }
}
